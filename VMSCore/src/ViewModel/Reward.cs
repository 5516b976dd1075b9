/*
 * Reward kinds numbered from 1, so a default zero value names none.
 */
namespace VMSCore.ViewModel
{
    public enum Reward
    {
        FreeDeliveryFee = 1,
        Discount = 2,
        ExtraItem = 3
    }
}
