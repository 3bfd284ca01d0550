using System.Xml.Serialization;

namespace ManagedUI.Shared.MyDorriria.TestApi
{
    /// <summary>
    /// Test Data 
    /// </summary>
    [XmlRoot]
    public class TestUseCase
    {
        /// <summary>
        /// Every section gets a default, so a use case may leave out any element and still succeed
        /// with a placeholder user. These objects are handed out and changed at runtime, so the
        /// changes last for the whole session.
        /// </summary>
        public TestUseCase()
        {
            this.LoginResult = new TestLoginResult();
            this.User = new TestUser();
            this.LinkResult = new TestLinkResult();
            this.UnlinkResult = new TestUnlinkResult();
        }

        [XmlAttribute]
        public string Tags { get; set; }


        /// <summary>
        /// The Username for the user in that use case, used to lookup use case for
        /// specified user name at runtime
        /// </summary>
        [XmlAttribute]
        public string Username { get; set; }

        /// <summary>
        /// The test user data for a use case
        /// </summary>
        [XmlElement]
        public TestUser User { get; set; }

        /// <summary>
        /// The test login result data for a use case
        /// </summary>
        [XmlElement]
        public TestLoginResult LoginResult { get; set; }

        /// <summary>
        /// The test link result data for a use case
        /// </summary>
        [XmlElement]
        public TestLinkResult LinkResult { get; set; }

        /// <summary>
        /// The test Unlink result data for a use case
        /// </summary>
        [XmlElement]
        public TestUnlinkResult UnlinkResult { get; set; }

    }
}
