/*
 * Invoice operations run through a unit of work bound to the caller's session. Each method opens
 * its own unit of work, delegates to the invoice repository and disposes the unit of work when it
 * returns. Methods that change data call Save before disposal; the lookups do not save.
 */
using System;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.BaseBusiness;

namespace Zennenex.POS.NewBusiness.Sale
{
    public class InvoiceService : BaseService<FACTURE>, IInvoiceService
    {
        public void ChangeFactureMemberByTableId(Session session, int tableId, int memberId)
        {
            using (var unitOfWork = Controller.GetService<IUnitOfWork>().SetSession(session))
            {
                unitOfWork.Invoice.ChangeFactureMemberByTableId(tableId, memberId);
                // Save runs inside the using block, before the unit of work is disposed.
                unitOfWork.Save();
            }
        }

        public void IncreaseInvoicePrintNumberById(Session session, int invoiceId)
        {
            using (var unitOfWork = Controller.GetService<IUnitOfWork>().SetSession(session))
            {
                unitOfWork.Invoice.IncreaseInvoicePrintNumberById(invoiceId);
                unitOfWork.Save();
            }
        }

        /// <summary>
        /// The argument is a table id, so the print count rises for the invoice found by table.
        /// </summary>
        public void IncreaseInvoicePrintNumberByTableId(Session session, int tableId)
        {
            using (var unitOfWork = Controller.GetService<IUnitOfWork>().SetSession(session))
            {
                unitOfWork.Invoice.IncreaseInvoicePrintNumberByTableId(tableId);
                unitOfWork.Save();
            }
        }

        public FACTURE GetInvoiceById(Session session, int invoiceId, string includeProperties = null)
        {
            using (var unitOfWork = Controller.GetService<IUnitOfWork>().SetSession(session))
            {
                // includeProperties is passed through unchanged and defaults to null.
                return unitOfWork.Invoice.GetInvoiceById(invoiceId, includeProperties);
            }
        }

        public FACTURE GetInvoiceByTableId(Session session, int tableId, string includeProperties = null)
        {
            using (var unitOfWork = Controller.GetService<IUnitOfWork>().SetSession(session))
            {
                return unitOfWork.Invoice.GetInvoiceByTableId(tableId, includeProperties);
            }
        }

        public bool HasVersion(Session session, int invoiceId)
        {
            throw new NotSupportedException();
        }

        public void CreateInvoiceVersion(Session session, int invoiceId, int userId, bool removeAllFromCurrent)
        {
            throw new NotSupportedException();
        }
    }
}
