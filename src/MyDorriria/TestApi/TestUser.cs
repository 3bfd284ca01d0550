/*
 * Test user record read from XML test data and handed out as an IUser through TestUserResult and
 * TestUserService. Only members marked XmlAttribute or XmlElement come from the file. XmlIgnore
 * members keep the constructor's value, or null, so a use case can override names, company and
 * reseller details but not email, phone or avatar.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ManagedUI.Shared.MyDorriria.TestApi
{
    using CNC.ICentral.DorririaIntegration.Core;
    /// <summary>
    /// Test Api user that is used for serialization and deserialization of test data
    /// </summary>
    [XmlRoot]
    public class TestUser : IUser
    {

        /// <summary>
        /// Defaults fill every serialized field, so an empty User element still yields readable
        /// values. XmlSerializer runs this constructor before it applies values from the file.
        /// </summary>
        public TestUser()
        {
            this.FirstName = "FirstName";
            this.LastName = "LastName";
            this.AffiliatedCompanyName = "AffiliatedCompanyName";
            this.ResellerName = "ResellerName";
            this.ResellerSalesEmail = "ResellerSalesEmail@test-reseller.com";
            this.ResellerTechSupportEmail = "ResellerTechSupportEmail@test-reseller.com";
            this.ResellerContactName = "ResellerContactName";
            this.ResellerContactPhone = "ResellerContactPhone";
            this.ResellerDescription = "ResellerDescription";
            this.AvatarUrl = new Uri("pack://application:,,,/ManagedUI.Shared;component/Resources/Images/Bitmaps/DefaultAvatar.png");
            // Computed relative to construction time: deserializing at noon gives an expiry at
            // noon 365 days later, unless the LinkExpirationDate element overrides it.
            this.LinkExpirationDate = DateTime.Now + TimeSpan.FromDays(365.0);
            this.ResellerWebUrlString = "http://www.test-reseller.com";
        }

        /// <summary>
        /// Kept as a string so it can be an XML attribute; ResellerWebUrl parses it on each read.
        /// </summary>
        [XmlAttribute]
        public string ResellerWebUrlString { get; set; }


        [XmlIgnore]
        public string Salutation { get; set; }

        [XmlAttribute]
        public string FirstName { get; set; }

        [XmlIgnore]
        public string MiddleName { get; set; }

        [XmlAttribute]
        public string LastName { get; set; }

        [XmlIgnore]
        public string Suffix { get; set; }

        [XmlIgnore]
        public string Title { get; set; }

        [XmlIgnore]
        public string EmailAddress { get; set; }

        [XmlIgnore]
        public string Phone { get; set; }

        [XmlIgnore]
        public string MobilePhone { get; set; }

        [XmlIgnore]
        public string Fax { get; set; }

        [XmlIgnore]
        public string Handle { get; set; }

        [XmlIgnore]
        public Uri AvatarUrl { get; set; }

        /// <summary>
        /// The constructor does not set this, so it starts at the enum's default. TestUserService
        /// sets it to Direct after a successful link and to None after a successful unlink.
        /// </summary>
        [XmlAttribute]
        public UserAffiliation AffiliationType { get; set; }

        [XmlAttribute]
        public string AffiliatedCompanyName { get; set; }

        [XmlElement]
        public DateTime? LinkExpirationDate { get; set; }

        [XmlAttribute]
        public string ResellerName { get; set; }

        [XmlIgnore]
        public Uri ResellerWebUrl
        {
            get
            {
                // Parsed anew on every call. A null or relative string makes the Uri constructor
                // throw instead of returning null.
                return new Uri(this.ResellerWebUrlString);
            }
        }

        [XmlAttribute]
        public string ResellerSalesEmail { get; set; }

        [XmlAttribute]
        public string ResellerTechSupportEmail { get; set; }

        [XmlAttribute]
        public string ResellerDescription { get; set; }

        [XmlIgnore]
        public string ResellerContactName { get; set; }

        [XmlIgnore]
        public string ResellerContactPhone { get; set; }

        [XmlIgnore]
        public IReadOnlyList<IAddress> ResellerAddresses { get; set; }
    }
}
