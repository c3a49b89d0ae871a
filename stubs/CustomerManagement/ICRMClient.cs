// Stand-in for PrinoVex.Web.CustomerManagement.Client.ICRMClient: the calls the activation module makes.
using System.Threading.Tasks;
using PrinoVex.Web.CustomerManagement.Client.Enums;
using PrinoVex.Web.CustomerManagement.Client.Models;

namespace PrinoVex.Web.CustomerManagement.Client
{
    /// <summary>
    /// Client of the customer-management (licence) service.
    /// </summary>
    public interface ICRMClient
    {
        string AppToken { set; }
        string ActivationKey { set; }
        void SetDomainType(DomainType domainType);
        Task<bool> ValidateActivationKeyAsync();
        Task<LicenseValidity> ActivateLicenseAsync(MigrationLicense migrationLicense);
        Task<LicenseQuota> GetQuotaAsync();
    }
}
