/*
 * One ware line: ware id and name, a quantity that can be fractional, and free-text descriptions.
 */
namespace Zennenex.POS.Model.sMenu
{
    public class PendingFactureContainer
    {
        public int WareId { get; set; }
        public string WareName { get; set; }
        public double Quantity { get; set; }
        public string Descriptions { get; set; }
    }
}
