using System.Xml.Serialization;
using CNC.ICentral.DorririaIntegration.Core;

namespace ManagedUI.Shared.MyDorriria.TestApi
{
    /// <summary>
    /// test version of LogInResult - used for serialization of test data
    /// </summary>
    [XmlRoot]
    public class TestLoginResult : TestResult, ILoginResult
    {

        public TestLoginResult() : base()
        {
            this.Code = LoginResultCode.LoginOk;
        }

        [XmlAttribute]
        public LoginResultCode Code { get; set; }
    }

}
