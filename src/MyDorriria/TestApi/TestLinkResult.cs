using System.Xml.Serialization;
using CNC.ICentral.DorririaIntegration.Core;

namespace ManagedUI.Shared.MyDorriria.TestApi
{
    /// <summary>
    /// test version of Link result - used for serialization of test data
    /// </summary>
    [XmlRoot]
    public class TestLinkResult : TestResult, ILinkResult
    {
        public TestLinkResult():base()
        {
            this.Code = LinkResultCode.LinkOk;
        }

        [XmlAttribute]
        public LinkResultCode Code { get; set; }
    }

}
