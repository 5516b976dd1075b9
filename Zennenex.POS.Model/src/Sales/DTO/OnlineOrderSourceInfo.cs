namespace Zennenex.POS.Model.Sales.DTO
{
    /// <summary>
    /// The online interface an invoice came from (a row of dbo.GetOnlineInterface), with its
    /// payment method and coupon.
    /// </summary>
    public class OnlineOrderSourceInfo
    {
        public int? OnlineInterfaceId { get; set; }
        public string CustomerFriendlyName { get; set; }
        public int? OnlineOrderId { get; set; }
        public byte? PaymentMethod { get; set; }
        public int? CouponType { get; set; }
        public string CouponTitle { get; set; }
    }
}
