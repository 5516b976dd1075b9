namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// A region given to a branch (Id is the REGION id) with the branch's own prices.
    /// </summary>
    public class BranchRegion
    {
        public int Id { get; set; }
        public int DeliveryPaymentPrice { get; set; }
        public int DriverSharePrice { get; set; }
    }
}
