/*
 * Order registration state with explicit values: NotRegistered is 0 and Registered is 1.
 */
namespace Zennenex.POS.Console.ViewModel.Order
{
    public enum OrderStatus
    {
        NotRegistered = 0,
        Registered = 1
    }
}
