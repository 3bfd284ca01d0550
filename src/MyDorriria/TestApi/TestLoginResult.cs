using System.Xml.Serialization;

namespace ManagedUI.Shared.MyDorriria.TestApi
{
    using CNC.ICentral.DorririaIntegration.Core;
    /// <summary>
    /// test version of LogInResult - used for serialization of test data
    /// </summary>
    [XmlRoot]
    public class TestLoginResult : TestResult, ILoginResult
    {

        public TestLoginResult() : base()
        {
            // Defaults to success, so a use case that leaves out the Code attribute logs in
            // successfully.
            this.Code = LoginResultCode.LoginOk;
        }

        [XmlAttribute]
        public LoginResultCode Code { get; set; }
    }

}
