/*
 * Test user-info result whose User is the serialized TestUser element. The constructor supplies a
 * default TestUser and the Ok code, and TestUserService.GetInfoAsync replaces TestUser and
 * IsSuccess on each call.
 */
using System.Xml.Serialization;

namespace ManagedUI.Shared.MyDorriria.TestApi
{
    using CNC.ICentral.DorririaIntegration.Core;
    /// <summary>
    /// test version of User result - used for serialization of test data
    /// </summary>
    [XmlRoot]
    public class TestUserResult : TestResult, IUserResult
    {
        public TestUserResult() : base()
        {
            this.TestUser = new TestUser();
            this.Code = UserResultCode.Ok;
        }

        [XmlIgnore]
        public IUser User
        {
            get
            {
                return this.TestUser;
            }
        }

        [XmlElement]
        public TestUser TestUser { get; set; }

        [XmlAttribute]
        public UserResultCode Code { get; set; }
    }

}
