/*
 * A minimal ware record of only an id and a name.
 */
namespace Zennenex.POS.Model.Grouping.DTO
{
    public  class Ware
    {
        public int WareId { get; set; }
        public string WareName { get; set; }
    }
}
