/*
 * Finds and changes FACTURE invoice rows, either by id or by a table's open invoice. A table's
 * open invoice is its newest invoice that is not paid off and has FACTURE_ACCOUNTING_KIND_IN
 * false. The member change and the print-count increments each load an invoice, edit one field and
 * pass it to Update. PayOffInvoice only sets fields on the invoice it loads.
 */
using System.Linq;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Entity;
using Zennenex.POS.Data.Repository.Base;

namespace Zennenex.POS.Data.Repository
{
    public class InvoiceRepository : Repository <FACTURE>,IInvoiceRepository
    {
        public InvoiceRepository(ZennenexDbContext context) : base(context)
        {
        }

        /// <summary>
        /// The invoice found is used without a null check, so an open invoice must exist for the
        /// table.
        /// </summary>
        public void ChangeFactureMemberByTableId(int tableId, int memberId)
        {
            var invoice = GetInvoiceByTableId(tableId);
            invoice.MEMBER_ID = memberId;
            Update(invoice);
        }

        public void IncreaseInvoicePrintNumberById(int invoiceId)
        {
            var invoice = FirstOrDefault(i => i.FACTURE_ID == invoiceId);
            // Adds one to the print count; for example, 2 becomes 3.
            invoice.FACTURE_ORDER_PRINT_NO_IN = invoice.FACTURE_ORDER_PRINT_NO_IN + 1;
            Update(invoice);
        }

        public FACTURE GetInvoiceById(int invoiceId, string includeProperties = null)
        {
            return FirstOrDefault(i => i.FACTURE_ID == invoiceId, includeProperties:includeProperties);
        }

        public void IncreaseInvoicePrintNumberByTableId(int tableId)
        {
            var invoice = GetInvoiceByTableId(tableId);
            invoice.FACTURE_ORDER_PRINT_NO_IN = invoice.FACTURE_ORDER_PRINT_NO_IN + 1;
            Update(invoice);
        }

        public FACTURE GetInvoiceByTableId(int tableId, string includeProperties = null)
        {
            // Rows are ordered by FACTURE_ID descending. If table 5 has open invoices 41 and 57,
            // invoice 57 is returned.
            return FirstOrDefault(i=>i.FACTURE_OUTPUT_ID==tableId && i.FACTURE_ACCOUNTING_KIND_IN==false && i.FACTURE_PAYOFF_BL==false,
                o=>o.OrderByDescending(f=>f.FACTURE_ID), includeProperties: includeProperties);
        }

        public void PayOffInvoice(int invoiceId, int userId, int bankId, int bankPosPrice)
        {
            var invoice = FirstOrDefault(i => i.FACTURE_ID == invoiceId);
            // An invoice that is already paid off is left unchanged and keeps its first payoff
            // time and user.
            if (invoice.FACTURE_PAYOFF_BL == false)
            {
                invoice.FACTURE_PAYOFF_BL = true;
                invoice.FACTURE_PAYOFF_DATETIME_DT = Context.GetServerDateTime();
                invoice.FACTURE_PAYOFF_USER_ID = userId;
                if (bankId > 0)
                {
                    // With bankId 3, bankPosPrice 0 and a total of 150000, the bank POS price
                    // becomes 150000; a positive bankPosPrice is used as given.
                    invoice.FACTURE_BANK_POS_PRICE_IN = bankPosPrice > 0 ? bankPosPrice : invoice.FACTURE_TOTAL_PRICE_IN;
                    invoice.BANK_POS_ID = bankId;
                }
            }
        }

        public bool HasVersion(int invoiceId)
        {
            return Context.FACTURE_LAST_VERSION.Any(f => f.FACTURE_ID == invoiceId);
        }
    }
}
