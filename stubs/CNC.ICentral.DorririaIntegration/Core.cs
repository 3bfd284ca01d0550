// Stand-in for the account service's API (CNC.ICentral.DorririaIntegration.Core): only the
// members that ManagedUI.Shared uses. The numbers match the enums of ManagedUI.Shared.MyDorriria,
// which convert them by value.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CNC.ICentral.DorririaIntegration.Core
{
    public interface IUserService
    {
        Task<ILoginResult> LoginAsync(string userName, string password);

        Task<IResult> LogoutAsync();

        Task<IUserResult> GetInfoAsync();

        Task<ILinkResult> LinkToLicenseAsync(string linkCode);

        Task<IUnlinkResult> UnlinkAsync();
    }

    public interface IResult
    {
        IReadOnlyList<string> ErrorStrings { get; }

        bool IsSuccess { get; }
    }

    public interface ILoginResult : IResult
    {
        LoginResultCode Code { get; }
    }

    public interface ILinkResult : IResult
    {
        LinkResultCode Code { get; }
    }

    public interface IUnlinkResult : IResult
    {
        UnlinkResultCode Code { get; }
    }

    public interface IUserResult : IResult
    {
        IUser User { get; }

        UserResultCode Code { get; }
    }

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
        Uri AvatarUrl { get; }
        UserAffiliation AffiliationType { get; }
        string AffiliatedCompanyName { get; }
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
    /// A postal address; ManagedUI.Shared reads none of its members.
    /// </summary>
    public interface IAddress
    {
    }

    public enum LoginResultCode
    {
        LoginOk = 0,
        UnknownFailure = 10,
        CommunicationError = 12,
    }

    public enum LinkResultCode
    {
        LinkOk = 1,
        CommunicationError = 26,
        UserNotLoggedIn = 27,
    }

    public enum UnlinkResultCode
    {
        UnlinkOk = 1,
        CommunicationError = 20,
        UserNotLoggedIn = 30,
    }

    public enum UserResultCode
    {
        Ok = 0,
        CommunicationError = 10,
    }

    public enum UserAffiliation
    {
        None = 0,
        Direct = 1,
    }
}
