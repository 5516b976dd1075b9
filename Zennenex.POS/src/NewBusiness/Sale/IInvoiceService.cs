/*
 * Invoice operations scoped to a session: changing the facture member by table, raising the print
 * count, lookup by invoice or table, and versions.
 */
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.BaseBusiness;

namespace Zennenex.POS.NewBusiness.Sale
{
    public interface IInvoiceService : IBaseService<FACTURE>
    {
        void ChangeFactureMemberByTableId(Session session, int tableId, int memberId);

        void IncreaseInvoicePrintNumberById(Session session, int invoiceId);

        /// <summary>
        /// The implementation treats this second argument as a table id.
        /// </summary>
        void IncreaseInvoicePrintNumberByTableId(Session session, int invoiceId);

        FACTURE GetInvoiceById(Session session, int invoiceId, string includeProperties = null);
        FACTURE GetInvoiceByTableId(Session session, int tableId, string includeProperties = null);
        bool HasVersion(Session session, int invoiceId);
        void CreateInvoiceVersion(Session session, int invoiceId, int userId, bool removeAllFromCurrent);

    }
}
