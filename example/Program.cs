// Signs in to the account service through ManagedUI.Shared and prints what each job answers.
// Usage: dotnet run --project example -- USER PASSWORD [LINKCODE]
using System;
using System.Linq;
using System.Security;
using ManagedUI.Shared.MyDorriria;

if (args.Length < 2)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- USER PASSWORD [LINKCODE]");
    return 2;
}

// WPF registers the pack scheme when it loads; the host's part is done here.
UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);

var password = new SecureString();
foreach (var character in args[1])
    password.AppendChar(character);

var service = MyDorririaServiceFactory.GetInstance();
Console.WriteLine($"Connected to a network: {service.CheckInternetConnection()}");

var logIn = await service.LogIn(args[0], password);
Console.WriteLine($"Sign-in: {logIn.Code}{Errors(logIn)}");
if (!logIn.IsSuccess)
    return 1;

await service.GetUserInfo();
var user = service.User;
Console.WriteLine($"Name: {user.FirstName} {user.LastName}");
Console.WriteLine($"E-mail: {user.EmailAddress}");
Console.WriteLine($"Affiliation: {user.AffiliatedWith}");
Console.WriteLine($"Company: {user.AffiliatedCompanyName}");
Console.WriteLine($"Reseller: {user.ResellerName} ({user.ResellerWebUrl})");
Console.WriteLine($"Link expires: {user.LinkExpirationDate:d}");

if (args.Length > 2)
{
    var link = await service.LinkToLicense(args[2]);
    Console.WriteLine($"Link: {link.Code}{Errors(link)}; affiliation now {service.User.AffiliatedWith}");
    var unlink = await service.UnlinkFromLicense();
    Console.WriteLine($"Unlink: {unlink.Code}{Errors(unlink)}; affiliation now {service.User.AffiliatedWith}");
}

await service.LogOut();
Console.WriteLine($"Signed out; signed in: {service.IsLoggedIn}");
return 0;

static string Errors(IResult result) => result.ErrorStrings.Any() ? " - " + string.Join("; ", result.ErrorStrings) : string.Empty;
