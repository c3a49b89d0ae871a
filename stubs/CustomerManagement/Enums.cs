// Stand-in for the enums of PrinoVex.Web.CustomerManagement.Client: only the values the activation module uses.
namespace PrinoVex.Web.CustomerManagement.Client.Enums
{
    /// <summary>
    /// Licence server the client talks to.
    /// </summary>
    public enum Environment
    {
        Live
    }

    /// <summary>
    /// Domain type of an order.
    /// </summary>
    public enum DomainType
    {
        Private,
        Public
    }

    /// <summary>
    /// Mail system a migration licence is consumed for.
    /// </summary>
    public enum MigrationProvider
    {
        Exchange
    }
}
