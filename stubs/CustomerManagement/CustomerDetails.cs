// Stand-in for PrinoVex.Web.CustomerManagement.Client.CustomerDetails: the customer's activation
// details that the activation module keeps in pad.pcf.
namespace PrinoVex.Web.CustomerManagement.Client
{
    /// <summary>
    /// Activation details of a customer.
    /// </summary>
    public class CustomerDetails
    {
        public string UserActivationCode { get; set; }
        public string UserCertserialnumber { get; set; }
        public string UserOrderId { get; set; }
        public string UserOrderNumber { get; set; }
        public string ProductID { get; set; }
        public string Token { get; set; }
        public string OrderDetailId { get; set; }
        public string Status { get; set; }
    }
}
