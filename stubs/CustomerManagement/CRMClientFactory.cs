// Stand-in for PrinoVex.Web.CustomerManagement.Client.Factory.CRMClientFactory. The licence server cannot be
// had, so the client handed out always refuses: no activation key is valid, no licence and no quota are given,
// and no connection is opened.
using System.Threading.Tasks;
using PrinoVex.Web.CustomerManagement.Client.Enums;
using PrinoVex.Web.CustomerManagement.Client.Models;

namespace PrinoVex.Web.CustomerManagement.Client.Factory
{
    /// <summary>
    /// Hands out the client of the licence service for a product.
    /// </summary>
    public static class CRMClientFactory
    {
        /// <summary>
        /// Gets the client for the given server and product.
        /// </summary>
        public static ICRMClient GetInstance(Environment environment, long productId)
        {
            return new RefusingClient();
        }

        /// <summary>
        /// Client without a licence server: it answers every request with a refusal.
        /// </summary>
        private class RefusingClient : ICRMClient
        {
            public string AppToken { get; set; }
            public string ActivationKey { get; set; }

            public void SetDomainType(DomainType domainType)
            {
            }

            public Task<bool> ValidateActivationKeyAsync()
            {
                return Task.FromResult(false);
            }

            public Task<LicenseValidity> ActivateLicenseAsync(MigrationLicense migrationLicense)
            {
                return Task.FromResult<LicenseValidity>(null);
            }

            public Task<LicenseQuota> GetQuotaAsync()
            {
                return Task.FromResult<LicenseQuota>(null);
            }
        }
    }
}
