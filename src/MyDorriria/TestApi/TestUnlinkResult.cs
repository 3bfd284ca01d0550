using System.Xml.Serialization;
using CNC.ICentral.DorririaIntegration.Core;

namespace ManagedUI.Shared.MyDorriria.TestApi
{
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
