/*
 * Split modes: values 2 and 3 old format, 4 and 5 new.
 */
namespace PcPosDll
{
    public enum MultiMerchantMode
    {
        AmountOld = 3,
        PercentOld = 2,
        PercentNew=4,
        AmountNew=5
    }
}
