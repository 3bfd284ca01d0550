/*
 * Business view of an API user that hides the wrapped object and copes with its absence. Every
 * property reads apiUser through a null-conditional. A User built over null, as MyDorririaService
 * creates at startup and on logout, therefore returns empty strings, None affiliation and a
 * fallback avatar URI instead of throwing. Apart from Avatar, only LinkExpirationDate and
 * ResellerWebUrl can return null. Values are read from apiUser on every access, so changes to the
 * wrapped object show through.
 */
using CNC.ICentral.DorririaIntegration.Core;
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ManagedUI.Shared.MyDorriria
{
    /// <summary>
    /// Business User object that wraps an IUser and contains account data for MyDorriria users
    /// </summary>
    public class User : IUser
    {
        /// <summary>
        /// API user object that we are wrapping
        /// </summary>
        private readonly CNC.ICentral.DorririaIntegration.Core.IUser apiUser;

        /// <summary>
        /// Line added to workaround msbuild dependency pruning bug - there is no Newtonsoft.Json dependency in this assembly directly, 
        /// msbuild detects this and does not include a necessary reference to ManagedUI.Shared added
        /// via configuration files related to the Newtonsoft.Json assembly - this usused exception type is enough to
        /// create an implicit dependency that ensures msbuild does not prune our config file modifications
        /// </summary>
        private readonly Newtonsoft.Json.JsonException mustNotRemoveThisDueToMsbuildBug;
        /// <summary>
        /// apiUser may be null. Only the reference is stored, so later changes to the object passed
        /// in are visible through this User.
        /// </summary>
        public User(CNC.ICentral.DorririaIntegration.Core.IUser apiUser)
        {
            this.apiUser = apiUser;
        }

        public string Salutation
        {
            get
            {
                // Pattern shared by the string properties: a null apiUser and a null member both
                // become string.Empty, e.g. new User(null).Salutation returns "".
                return this.apiUser?.Salutation ?? string.Empty;
            }
        }

        public string FirstName
        {
            get
            {
                return this.apiUser?.FirstName ?? string.Empty;
            }
        }

        public string MiddleName
        {
            get
            {
                return this.apiUser?.MiddleName ?? string.Empty;
            }
        }

        public string LastName
        {
            get
            {
                return this.apiUser?.LastName ?? string.Empty;
            }
        }

        public string Suffix
        {
            get
            {
                return this.apiUser?.Suffix ?? string.Empty;
            }
        }

        public string Title
        {
            get
            {
                return this.apiUser?.Title ?? string.Empty;
            }
        }

        public string EmailAddress
        {
            get
            {
                return this.apiUser?.EmailAddress ?? string.Empty;
            }
        }

        public string Phone
        {
            get
            {
                return this.apiUser?.Phone ?? string.Empty;
            }
        }

        public string MobilePhone
        {
            get
            {
                return this.apiUser?.MobilePhone ?? string.Empty;
            }
        }

        public string Fax
        {
            get
            {
                return this.apiUser?.Fax ?? string.Empty;
            }
        }

        public string Handle
        {
            get
            {
                return this.apiUser?.Handle ?? string.Empty;
            }
        }

        public Uri AvatarUrl
        {
            get
            {
                // A missing user and a user without an avatar both fall back to the same pack URI,
                // so this property does not return null.
                return this.apiUser?.AvatarUrl ?? new Uri("pack://application:,,,/ManagedUI.Shared;component/Resources/Images/Bitmaps/DefaultAvatar.png");
            }
        }

        public ImageSource Avatar
        {
            get
            {
                // Builds a new BitmapImage on every read. A FileNotFoundException while loading
                // yields null, but any other exception from the constructor reaches the caller.
                BitmapImage image = null;

                if (this.AvatarUrl != null)
                {
                    try
                    {
                        image = new BitmapImage(this.AvatarUrl);
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                        image = null;
                    }
                }

                return image;
            }
        }

        public UserAffiliation AffiliatedWith
        {
            get
            {
                // The cast to a nullable enum lets ?? supply None when apiUser is null. When a
                // user is present, its AffiliationType is returned unchanged.
                return (UserAffiliation?)this.apiUser?.AffiliationType ?? UserAffiliation.None;
            }
        }

        public string AffiliatedCompanyName
        {
            get
            {
                return this.apiUser?.AffiliatedCompanyName ?? string.Empty;
            }
        }

        public DateTime? LinkExpirationDate
        {
            get
            {
                // No fallback: returns null when there is no user or the user has no expiration
                // date.
                return this.apiUser?.LinkExpirationDate;
            }
        }

        public string ResellerName
        {
            get
            {
                return this.apiUser?.ResellerName ?? string.Empty;
            }
        }

        public Uri ResellerWebUrl
        {
            get
            { 
                // No fallback here either. A null apiUser gives null, and a TestUser parses its
                // URL string on each access.
                return this.apiUser?.ResellerWebUrl;
            }
        }

        public string ResellerSalesEmail
        {
            get
            {
                return this.apiUser?.ResellerSalesEmail ?? string.Empty;
            }
        }

        public string ResellerTechSupportEmail
        {
            get
            {
                return this.apiUser?.ResellerTechSupportEmail ?? string.Empty;
            }
        }

        public string ResellerDescription
        {
            get
            {
                return this.apiUser?.ResellerDescription ?? string.Empty;
            }
        }

        public string ResellerContactName
        {
            get
            {
                return this.apiUser?.ResellerContactName ?? string.Empty;
            }
        }

        public string ResellerContactPhone
        {
            get
            {
                return this.apiUser?.ResellerContactPhone ?? string.Empty;
            }
        }
    }
}
