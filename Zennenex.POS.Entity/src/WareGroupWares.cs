/*
 * Links one WARE to one WareGroups row through the non-nullable ids WareId and WareGruopId.
 */
namespace Zennenex.POS.Entity
{
    public class WareGroupWares
    {
        public int Id { get; set; }
        public int WareGruopId { get; set; }
        public int WareId { get; set; }
    
        public virtual WARE WARE { get; set; }
        public virtual WareGroups WareGroups { get; set; }
    }
}
