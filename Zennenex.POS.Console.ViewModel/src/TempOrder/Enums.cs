/*
 * Holds a TempOrder copy of OrderStatus, with the same values as Order.OrderStatus. It also holds
 * OnlinePaymentMethod, whose Display attributes carry a label for each member.
 */
using System.ComponentModel.DataAnnotations;

namespace Zennenex.POS.Console.ViewModel.TempOrder
{
    public enum OrderStatus
    {
        NotRegistered = 0,
        Registered = 1
    }
}

namespace Zennenex.POS.Console.ViewModel.Order.OnlineOrder
{
    /// <summary>
    /// The values are 1 and 3 with no zero member, so default(OnlinePaymentMethod) matches neither
    /// name.
    /// </summary>
    public enum OnlinePaymentMethod
    {
        [Display(Name = "نقدی")]
        NotPaid = 1,

        [Display(Name = "پرداخت شده")]
        IsPaid = 3
    }
}
