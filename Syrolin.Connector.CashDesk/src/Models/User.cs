/*
 * Customer details carried by Invoice.User: phone number and names.
 */
namespace Syrolin.Connector.CashDesk.Models
{
    public class User
    {
        public string Phone { get; set; }
        public string Name { get; set; }
        public string Family { get; set; }
    }
}
