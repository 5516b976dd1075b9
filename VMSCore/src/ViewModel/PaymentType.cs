/*
 * Payment methods numbered from 1, so a default zero value names neither.
 */
namespace VMSCore.ViewModel
{
    public enum PaymentType
    {
        Online = 1,
        Cash = 2
    }
}
