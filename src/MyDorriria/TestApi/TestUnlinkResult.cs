/*
 * Serializable unlink result for test data. Code is read from an XML attribute and stays UnlinkOk
 * when the attribute is absent.
 */
using System.Xml.Serialization;

namespace ManagedUI.Shared.MyDorriria.TestApi
{
    using CNC.ICentral.DorririaIntegration.Core;
    /// <summary>
    /// Test version of Unlinked result
    /// </summary>
    [XmlRoot]
    public class TestUnlinkResult : TestResult, IUnlinkResult
    {
        public TestUnlinkResult() : base()
        {
            this.Code = UnlinkResultCode.UnlinkOk;
        }

        [XmlAttribute]
        public UnlinkResultCode Code { get; set; }
    }

}
