/*
 * Pay-bill states, with Undefined at -1 so that zero means Pending.
 */
namespace Zennenex.POS.Model.Sales.Enums
{
    using System.ComponentModel.DataAnnotations;

    
    public enum BistPayBillStatus
    {
        Undefined = -1,
        Pending = 0,
        Approved = 1,
        Cancelled  = 2
    }
}
