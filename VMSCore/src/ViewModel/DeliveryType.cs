/*
 * Delivery modes numbered from 1, so a default zero value names none.
 */
namespace VMSCore.ViewModel
{
    public enum DeliveryType
    {
        Express = 1,
        Delivery = 2,
        PickUp = 3
    }
}
