using System.Collections.Generic;

namespace ManagedUI.Shared.MyDorriria.TestApi
{
    using CNC.ICentral.DorririaIntegration.Core;
    /// <summary>
    /// Test version of MyDorririaServices IAddress - used for serialization of test data
    /// </summary>
    public class TestAddress : IAddress
    {
        /// <summary>
        /// TestUser.ResellerAddresses is skipped by the serializer, so addresses written in the
        /// test XML are never read into these objects.
        /// </summary>
        public string Description { get; set; }

        public IReadOnlyList<string> Street { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Zip { get; set; }

        public string Country { get; set; }
    }
}
