/*
 * Links a branch to a region and sets the delivery payment price and the driver share for that
 * pairing as ints.
 */
namespace Zennenex.POS.Entity
{
    public partial class ControlCenterBranchRegions
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int RegionId { get; set; }
        public int DeliveryPaymentPrice { get; set; }
        public int DriverSharePrice { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual REGION REGION { get; set; }
    }
}
