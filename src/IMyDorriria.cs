/*
 * Describes a user account session: read-only profile, contact, maintenance and reseller details
 * with an avatar image, plus asynchronous login and synchronous logout.
 */
using System.Security;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;

namespace ManagedUI.Shared
{
    public interface IMyDorriria
    {
        bool IsLoggedIn { get; }
        string Salutation { get; }
        string FullName { get; }
        string FirstName { get; }
        string MiddleName { get; }
        string LastName { get; }
        string Suffix { get; }
        string Title { get; }
        string EmailAddress { get; }
        string Phone { get; }
        string MobilePhone { get; }
        string Fax { get; }
        string Handle { get; }
        string ContactType { get; }
        string Customer { get; }
        /// <summary>
        /// Nullable, so the expiration month can be absent.
        /// </summary>
        int? MaintExpirationMonth { get; }
        string ResellerName { get; }
        string ResellerUrl { get; }
        string ResellerEmail { get; }
        string WebDescription { get; }
        string AvatarUrl { get; }
        BitmapImage Avatar { get; }

        /// <summary>
        /// The password comes in as a SecureString rather than a plain string, and the awaited bool
        /// gives the login result.
        /// </summary>
        Task<bool> LogIn(string userName, SecureString password);
        void LogOut();
    }
}
