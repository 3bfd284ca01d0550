using System;
using System.IO;
using ManagedUI.Shared.MyDorriria;
using Xunit;

namespace ManagedUI.Shared.Tests
{
    /// <summary>
    /// Puts the account service in test mode for the whole run: the factory keeps the first
    /// service it makes, so the use cases are written before the first GetInstance.
    /// </summary>
    public sealed class AccountServiceFixture
    {
        private const string UseCases = @"<TestUserService ProcessingDuration=""10"">
  <UseCases>
    <TestUseCase Username=""ann"">
      <User FirstName=""Ann"" LastName=""Archer"" AffiliationType=""None"" />
    </TestUseCase>
    <TestUseCase Username=""bob"">
      <User FirstName=""Bob"" LastName=""Baker"" AffiliationType=""None"" />
      <LinkResult Code=""CommunicationError"" />
    </TestUseCase>
  </UseCases>
</TestUserService>";

        public AccountServiceFixture()
        {
            // WPF registers the pack scheme when it loads; the host's part is done here.
            if (!UriParser.IsKnownScheme("pack"))
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);

            var path = Path.Combine(Path.GetTempPath(), "MyDorririaTesting.xml");
            File.WriteAllText(path, UseCases);
            try
            {
                this.Service = MyDorririaServiceFactory.GetInstance();
            }
            finally
            {
                File.Delete(path);
            }
        }

        public IMyDorririaService Service { get; }
    }

    [CollectionDefinition("Account service")]
    public class AccountServiceCollection : ICollectionFixture<AccountServiceFixture>
    {
    }
}
