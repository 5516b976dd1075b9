/*
 * One ware line of a pending facture: ware id and name, quantity and free-text descriptions.
 */
namespace Zennenex.POS.Model.CallCenter
{
    public class PendingFactureContainer
    {
        public int WareId { get; set; }
        public string WareName { get; set; }
        public double Quantity { get; set; }
        public string Descriptions { get; set; }
    }
}
