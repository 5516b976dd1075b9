/*
 * Field widths for multi-merchant data; old and new formats differ, e.g. Sequence 2 versus 4.
 */
namespace PcPosDll
{
    public enum MultiMerchantLength
    {
        MaxFieldNumber = 7,
        Price = 12,
        Percent = 2,
        PercentNew = 3,
        SequenceOld = 2,
        SequenceNew = 4,
        SequenceType = 1,
        Counter = 2,
        Mode = 1
    }
}
