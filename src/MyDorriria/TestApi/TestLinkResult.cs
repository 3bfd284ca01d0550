using System.Xml.Serialization;

namespace ManagedUI.Shared.MyDorriria.TestApi
{
    using CNC.ICentral.DorririaIntegration.Core;
    /// <summary>
    /// test version of Link result - used for serialization of test data
    /// </summary>
    [XmlRoot]
    public class TestLinkResult : TestResult, ILinkResult
    {
        public TestLinkResult():base()
        {
            // Defaults to success, so a use case that has no Code attribute links successfully.
            this.Code = LinkResultCode.LinkOk;
        }

        [XmlAttribute]
        public LinkResultCode Code { get; set; }
    }

}
