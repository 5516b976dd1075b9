/*
 * Declares FACTURE operations keyed by invoice id or table id, covering member change, print
 * counting, retrieval and pay-off.
 */
namespace Zennenex.POS.Data.Repository
{
    public interface IInvoiceRepository : Base.IRepository<Entity.FACTURE>
    {
        void ChangeFactureMemberByTableId(int tableId, int memberId);
        void IncreaseInvoicePrintNumberById(int invoiceId);
        void IncreaseInvoicePrintNumberByTableId(int tableId);
        Entity.FACTURE GetInvoiceById(int invoiceId, string includeProperties = null);
        Entity.FACTURE GetInvoiceByTableId(int tableId, string includeProperties = null);
        /// <summary>
        /// bankPosPrice is an int, so it cannot carry fractional amounts.
        /// </summary>
        void PayOffInvoice(int invoiceId, int userId, int bankId, int bankPosPrice);
        bool HasVersion(int invoiceId);
    }
}
