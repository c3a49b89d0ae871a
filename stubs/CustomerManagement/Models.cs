// Stand-in for the models of PrinoVex.Web.CustomerManagement.Client: only the members the activation module uses.
using PrinoVex.Web.CustomerManagement.Client.Enums;

namespace PrinoVex.Web.CustomerManagement.Client.Models
{
    /// <summary>
    /// Licence granted for one migration.
    /// </summary>
    public class LicenseValidity
    {
    }

    /// <summary>
    /// Quota of the licence: bought, left and used.
    /// </summary>
    public class LicenseQuota
    {
        public long Quota { get; set; }
        public long Remaining { get; set; }
        public long Consumed { get; set; }
    }

    /// <summary>
    /// Migration a licence is asked for.
    /// </summary>
    public class MigrationLicense
    {
        public string ConsumptionID { get; set; }
        public string SourceEmailID { get; set; }
        public string DestinationEmailID { get; set; }
        public MigrationProvider Source { get; set; }
        public MigrationProvider Destination { get; set; }
    }
}
