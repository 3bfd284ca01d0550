/*
 * Read-only account profile from the online account service: name parts, contact details, avatar
 * location and image, affiliation, link expiration and reseller contact data. Only getters are
 * declared, so each implementer decides how values are filled.
 */
namespace ManagedUI.Shared.MyDorriria
{
  using System;
  using System.Windows.Media;

  /// <summary>
  /// User account information from the online account service.
  /// </summary>
  public interface IUser
  {
    string Salutation { get; }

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

    /// <summary>
    /// Location of downloadable avatar photo.
    /// </summary>
    Uri AvatarUrl { get; }

    /// <summary>
    /// Loaded avatar photo.
    /// </summary>
    ImageSource Avatar { get; }

    UserAffiliation AffiliatedWith { get; }

    string AffiliatedCompanyName { get; }

    /// <summary>
    /// Nullable, so a missing expiration can be told apart from a real date.
    /// </summary>
    DateTime? LinkExpirationDate { get; }

    string ResellerName { get; }

    Uri ResellerWebUrl { get; }

    string ResellerSalesEmail { get; }

    string ResellerTechSupportEmail { get; }

    string ResellerDescription { get; }

    string ResellerContactName { get; }

    string ResellerContactPhone { get; }
  }

  /// <summary>
  /// The values are explicit, and None = 0 is what an unset UserAffiliation holds.
  /// </summary>
  public enum UserAffiliation
  {
    None = 0,
    Customer = 1,
    Reseller = 2,
    Partner = 3,
    Other = 4,
  }
}
