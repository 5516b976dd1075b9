/*
 * Discount code record from the service; the wrapper compares ExpireDate by date only and uses
 * Used to reject codes already redeemed.
 */
using System;

namespace RenleZo.Client.Model
{
    public class DiscountCode
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public DateTime UsingTime { get; set; }
        public bool Used { get; set; }
        public bool IsDeleted { get; set; }
        public long DiscountGroupId { get; set; }
        public DateTime ExpireDate { get; set; }
    }
}
