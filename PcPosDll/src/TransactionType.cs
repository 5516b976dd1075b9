/*
 * Transaction kinds keyed by numeric code: 3, 4, 6, 8, 16 and 19.
 */
namespace PcPosDll
{
    public enum TransactionType
    {
        TransactionSale = 3,
        TransactionSaleGovernment = 4,

        TransactionSaleIdentified = 6,

        TransactionInquiriedSaleIdentified = 8,
        TransactionBillPayment = 16,

        TransactionCharge = 19

    }
}
