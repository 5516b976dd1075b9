using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using PPCServerWCFService.BaseClasses;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.POS.Entity;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.NewBusiness.Sale;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.RabbitMQ.Common.Constants;
using Zennenex.RabbitMQ.Common.Consumer;
using Zennenex.RabbitMQ.Sender.DTO;
using Zennenex.RabbitMQ.Sender.Producers;

namespace PPCServerWCFService
{
    /// <summary>
    /// The handheld service's business: each call runs for the caller's session over Zennenex.POS's NewBusiness
    /// services and unit of work, and the sales, members and saloon services beside them.
    /// </summary>
    public class PPCWCFService
    {
        // Messages sent to waiters and not yet deleted by them, by the waiter's user id.
        private static readonly ConcurrentDictionary<int, List<MessageDto>> WaiterMessages = new ConcurrentDictionary<int, List<MessageDto>>();

        /// <summary>
        /// Every call runs for this session: units of work, invoice services and message lists all
        /// key on it.
        /// </summary>
        private readonly Session _session;

        public PPCWCFService(Session session)
        {
            _session = session;
        }

        private IUnitOfWork UnitOfWork()
        {
            // Each call gets a new unit of work bound to the session, and the caller disposes it
            // with using.
            return Controller.GetService<IUnitOfWork>().SetSession(_session);
        }

        public List<QueueName> GetQueueNames()
        {
            // This connects only to learn the user's queue names and disconnects before returning
            // them.
            var configuration = new Zennenex.RabbitMQ.Receiver.Configuration(new Zennenex.RabbitMQ.Receiver.Connections.ZennenexConnection(), _session.UserId);
            configuration.Disconnect();
            return configuration.RabbitConsumer.QueueNames;
        }

        /// <summary>
        /// Puts the waiter of the user in charge of every table of the given categories, in place of
        /// the tables he had.
        /// </summary>
        public void CreateTableCategoriesForWaiter(int userId, List<int> tableCategoryIds)
        {
            using (var unitOfWork = UnitOfWork())
            {
                var waiter = unitOfWork.Repo<FACTURE_INCHARGE>().FirstOrDefault(w => w.UserId == userId);
                // A user who is not a waiter changes nothing.
                if (waiter == null)
                    return;
                var waiterTables = unitOfWork.Repo<FACTURE_INCHARGE_OUTPUT>();
                // The old assignments are listed before any is deleted, so the query is not read
                // while it changes.
                foreach (var old in waiterTables.GetMany(o => o.FACTURE_INCHARGE_I_ID == waiter.FACTURE_INCHARGE_ID).ToList())
                    waiterTables.Delete(old);
                // Tables without a category are skipped. An empty id list leaves the waiter with
                // no tables.
                foreach (var table in unitOfWork.Table.GetMany(t => t.FACTURE_OUTPUT_KIND_ID != null && tableCategoryIds.Contains(t.FACTURE_OUTPUT_KIND_ID.Value)).ToList())
                    waiterTables.Add(new FACTURE_INCHARGE_OUTPUT { FACTURE_INCHARGE_I_ID = waiter.FACTURE_INCHARGE_ID, FACTURE_OUTPUT_O_ID = table.FACTURE_OUTPUT_ID });
                // One Save covers the deletes and the adds.
                unitOfWork.Save();
            }
        }

        /// <summary>
        /// The table categories and their active tables, each with its state.
        /// </summary>
        public DatasetTable GetTableInfo()
        {
            var dataset = new DatasetTable();
            using (var unitOfWork = UnitOfWork())
            {
                var kindIds = new HashSet<int>();
                foreach (var kind in unitOfWork.Repo<FACTURE_OUTPUT_KIND>().GetMany())
                {
                    dataset.FACTURE_OUTPUT_KIND.AddFACTURE_OUTPUT_KINDRow(kind.FACTURE_OUTPUT_KIND_ID, kind.FACTURE_OUTPUT_KIND_NAME_VC);
                    kindIds.Add(kind.FACTURE_OUTPUT_KIND_ID);
                }
                // The `!= false` test keeps tables whose active flag is null. Tables without a
                // category are dropped.
                foreach (var table in unitOfWork.Table.GetMany(t => t.FACTURE_OUTPUT_ACTIVE_BL != false && t.FACTURE_OUTPUT_KIND_ID != null))
                {
                    // Only tables of a kind already added can be added, because of the dataset's
                    // relation.
                    if (kindIds.Contains(table.FACTURE_OUTPUT_KIND_ID.Value))
                        dataset.FACTURE_OUTPUT.AddFACTURE_OUTPUTRow(table.FACTURE_OUTPUT_ID, table.FACTURE_OUTPUT_KIND_ID.Value, table.FACTURE_OUTPUT_NAME_VC, table.FACTURE_OUTPUT_DESCRIPTION_VC, table.FactureOutputState);
                }
            }
            return dataset;
        }

        /// <summary>
        /// The bank card readers in use (status 1).
        /// </summary>
        public DataSetBankPos GetBankPOS()
        {
            var dataset = new DataSetBankPos();
            foreach (var bankPos in Controller.GetService<Zennenex.POS.NewBusiness.Sale.IBankPosService>().GetBankPosList(_session, 1))
                dataset.BANK_POS.AddBANK_POSRow(bankPos.BANK_POS_ID, bankPos.BANK_POS_NAME_VC);
            return dataset;
        }

        public int GetTableStatus(int tableId)
        {
            using (var unitOfWork = UnitOfWork())
            {
                return unitOfWork.Table.Get(tableId).FactureOutputState;
            }
        }

        /// <summary>
        /// The waiters' menu (setting SWaiterMenuId) with its prices, the wares' categories, images and
        /// selectable descriptions, and the active descriptions.
        /// </summary>
        public DatasetMenu GetMenu()
        {
            var dataset = new DatasetMenu();
            var menuId = CurrentSettings.SWaiterMenuId;
            using (var unitOfWork = UnitOfWork())
            {
                // A ware listed twice in the menu keeps the price of the first container read.
                var prices = unitOfWork.Repo<MENU_CONTAINER>().GetMany(c => c.MENU_ID == menuId).GroupBy(c => c.WARE_ID).ToDictionary(g => g.Key, g => g.First());
                var wareIds = prices.Keys.ToList();
                // Wares marked inactive or having no category are dropped; a null active flag is
                // kept.
                var wares = unitOfWork.Repo<WARE>().GetMany(w => wareIds.Contains(w.WARE_ID) && w.WARE_ACTIVE_BL != false && w.WARE_CATEGORY_ID != null).ToList();
                var categoryIds = wares.Select(w => w.WARE_CATEGORY_ID.Value).Distinct().ToList();
                // Categories are added before wares, because each WARE row needs its category row
                // present.
                foreach (var category in unitOfWork.Repo<WARE_CATEGORY>().GetMany(c => categoryIds.Contains(c.WARE_CATEGORY_ID)))
                    dataset.WARE_CATEGORY.AddWARE_CATEGORYRow(category.WARE_CATEGORY_ID, category.WARE_CATEGOR_NAME_VC, category.ImageId ?? -1);
                foreach (var ware in wares)
                {
                    // Every ware here has a price entry, since wareIds came from the price keys.
                    var price = prices[ware.WARE_ID];
                    // The second price falls back to the first when it is null.
                    dataset.WARE.AddWARERow(ware.WARE_ID, ware.WARE_CATEGORY_ID.Value, ware.WARE_NAME_VC, price.WARE_PRICE_IN, price.WARE_PRICE2_IN ?? price.WARE_PRICE_IN,
                        ware.WARE_INGREDIENTS_VC, ware.WARE_NUTRITION_FACTS_VC, ware.WareStatus != 0);
                }
                // The display order is 0 when it is not stored.
                foreach (var image in unitOfWork.Repo<WARE_IMAGES>().GetMany(i => wareIds.Contains(i.WARE_ID)))
                    dataset.WARE_IMAGES.AddWARE_IMAGESRow(image.WARE_IMAGES_ID, image.WARE_ID, image.IMAGE_ID, image.WARE_IMAGE_DISPLAY_ORDER_IN ?? 0);
                foreach (var description in unitOfWork.Repo<WARE_DESCRIPTION>().GetMany(d => wareIds.Contains(d.WARE_ID)))
                    dataset.WARE_SELECTED_DESCRPTION.AddWARE_SELECTED_DESCRPTIONRow(description.WARE_ID, description.DESCRIPTION_ID);
                // All active descriptions are sent, not only those the menu's wares select.
                foreach (var description in unitOfWork.Repo<DESCRIPTION>().GetMany(d => d.IsActive != false))
                    dataset.DESCRIPTION.AddDESCRIPTIONRow(description.DESCRIPTION_ID, description.DESCRIPTION_VC, description.DESCRIPTION_PRICE_IN);
            }
            return dataset;
        }

        public DatasetMenu GetImage(int imageId)
        {
            var dataset = new DatasetMenu();
            using (var unitOfWork = UnitOfWork())
            {
                var image = unitOfWork.Repo<IMAGES>().Get(imageId);
                // An unknown id gives an empty IMAGES table, not an error.
                if (image != null)
                    dataset.IMAGES.AddIMAGESRow(image.IMAGES_ID, image.IMAGES_NAME_VC, image.IMAGES_TYPE_VC, image.IMAGES_LAST_MODIFIED_DT, image.IMAGES_CONTENT_VB);
            }
            return dataset;
        }

        /// <summary>
        /// A page of the member's invoices, newest first.
        /// </summary>
        public List<Zennenex.POS.Model.Sales.EntityModels.Facture> GetMemberSummaryLastOrder(int memberId, int index, int take)
        {
            return Controller.GetService<IFactureService>().GetFactures(index, take, f => f.MemberId == memberId,
                new KeyValuePair<string, ListSortDirection>("Date", ListSortDirection.Descending));
        }

        public Facture GetFactureById(int factureId)
        {
            return ToFacture(Controller.GetService<IInvoiceService>().GetInvoiceById(_session, factureId, "FACTURE_CONTAINER.FACTURE_CONTAINER_DESCRIPTION,MEMBER,FACTURE_OUTPUT"));
        }

        public Facture GetFactureByTableId(int tableId)
        {
            return ToFacture(Controller.GetService<IInvoiceService>().GetInvoiceByTableId(_session, tableId, "FACTURE_CONTAINER.FACTURE_CONTAINER_DESCRIPTION,MEMBER,FACTURE_OUTPUT"));
        }

        /// <summary>
        /// The invoice and its member as the handheld reads them; no invoice gives an empty Facture.
        /// </summary>
        private static Facture ToFacture(FACTURE invoice)
        {
            var facture = new Facture();
            // With no invoice, DatasetFacture and DataSetMember stay null.
            if (invoice == null)
                return facture;

            facture.DatasetFacture = new DatasetFacture();
            // Null fields become 0, DateTime.MinValue or null. The state comes from the invoice's
            // table and is 0 when it is not loaded.
            var row = facture.DatasetFacture.FACTURE.AddFACTURERow(invoice.FACTURE_DESCRIPTION_VC, invoice.FACTURE_OUTPUT_ID ?? 0, invoice.USERS_ID ?? 0, invoice.FACTURE_DAMPING_IN ?? 0,
                invoice.FACTURE_DAMPING_PRICE_IN ?? 0, invoice.FACTURE_TOTAL_PRICE_IN ?? 0, invoice.FACTURE_Total_PRINT_NO_IN ?? 0, invoice.SOURCE_TYPE_ID ?? 0,
                invoice.FACTURE_TIMEDATE_DT ?? DateTime.MinValue, invoice.FACTURE_KitchenDescription_VC, invoice.GuestCount ?? 0,
                invoice.FACTURE_OUTPUT == null ? 0 : invoice.FACTURE_OUTPUT.FactureOutputState, invoice.FACTURE_SERVICE_KIND_IN ?? 0, invoice.RowRevision);
            // The local AutoIncrement id is replaced before containers are added. Their FACTURE_ID
            // must match this row under the relation.
            row.FACTURE_ID = invoice.FACTURE_ID;
            // With no member, MEMBER_ID stays DBNull.
            if (invoice.MEMBER_ID != null)
                row.MEMBER_ID = invoice.MEMBER_ID.Value;

            // A null collection counts as empty.
            foreach (var container in invoice.FACTURE_CONTAINER ?? new List<FACTURE_CONTAINER>())
            {
                var containerRow = facture.DatasetFacture.FACTURE_CONTAINER.NewFACTURE_CONTAINERRow();
                // The stored id is set before the row is added, and its descriptions then copy it.
                containerRow.FACTURE_CONTAINER_ID = container.FACTURE_CONTAINER_ID;
                containerRow.FACTURE_ID = invoice.FACTURE_ID;
                containerRow.FACTURE_CONTAINER_ROW = container.FACTURE_CONTAINER_ROW ?? 0;
                containerRow.WARE_ID = container.WARE_ID ?? 0;
                containerRow.FACTURE_CONTAINER_WARE_QUANTITY_VC = container.FACTURE_CONTAINER_WARE_QUANTITY_VC ?? 0;
                containerRow.FACTURE_CONTAINER_WARE_PRICE_IN = container.FACTURE_CONTAINER_WARE_PRICE_IN ?? 0;
                containerRow.FACTURE_CONTAINER_DESCRIPTION_VC = container.FACTURE_CONTAINER_DESCRIPTION_VC;
                // The container is added before its descriptions, because the relation needs the
                // parent in the table.
                facture.DatasetFacture.FACTURE_CONTAINER.AddFACTURE_CONTAINERRow(containerRow);
                foreach (var description in container.FACTURE_CONTAINER_DESCRIPTION ?? new List<FACTURE_CONTAINER_DESCRIPTION>())
                    facture.DatasetFacture.FACTURE_CONTAINER_DESCRIPTION.AddFACTURE_CONTAINER_DESCRIPTIONRow(containerRow, description.DESCRIPTION_ID);
            }

            facture.DataSetMember = new DataSetMember();
            var member = invoice.MEMBER;
            // A member row is always added: id 0 and null fields when the invoice has none.
            facture.DataSetMember.Member.AddMemberRow(member?.MEMBER_ID ?? 0, member?.MEMBER_NAME_VC, member?.MEMBER_ADDRESS_VC, member?.MEMBER_MOBILE_VC);
            return facture;
        }

        public DataSetMember SearchMembersWithPaging(string searchText)
        {
            var dataset = new DataSetMember();
            foreach (var member in Controller.GetService<IMemberService>().SearchMembersWithPaging(searchText, false, true, true, true, true, false, 0, 20))
                dataset.Member.AddMemberRow(member.Id, member.Name, member.Address, member.Mobile);
            return dataset;
        }

        public int GetMemberIdByMobileMember(string mobileMember)
        {
            // This gives 0 when no member has that mobile number.
            return GetMemberByMobileNumber(mobileMember)?.Id ?? 0;
        }

        public Zennenex.POS.Model.Members.EntityModels.Member GetMemberByMobileNumber(string mobile)
        {
            return Controller.GetService<IMemberService>().SearchMemberByMobile(mobile, null).FirstOrDefault();
        }

        public Zennenex.POS.Model.Members.EntityModels.Member EditMember(Zennenex.POS.Model.Members.EntityModels.Member member)
        {
            return Controller.GetService<IMemberService>().Edit(member);
        }

        public int? CreateMember(DataSetMember datasetMember)
        {
            // Only the first row is read; an empty table throws.
            var row = datasetMember.Member[0];
            return Controller.GetService<IMemberService>().AddWithIdentity(new Zennenex.POS.Model.Members.EntityModels.Member
            {
                Name = row.MEMBER_NAME_VC,
                Address = row.MEMBER_ADDRESS_VC,
                Mobile = row.MEMBER_MOBILE_VC
            })?.Id;
        }

        /// <summary>
        /// Gives the invoice on the table to the member; returns the invoice's new row version.
        /// </summary>
        public byte[] ChangeMemberByTableId(int tableId, int memberId)
        {
            var invoiceService = Controller.GetService<IInvoiceService>();
            invoiceService.ChangeFactureMemberByTableId(_session, tableId, memberId);
            // The invoice is re-read after the change so the handheld gets the row version its
            // next save must send. It gives null when the table has no invoice.
            return invoiceService.GetInvoiceByTableId(_session, tableId)?.RowRevision;
        }

        /// <summary>
        /// The names of the invoice's wares that are finished; empty when none is.
        /// </summary>
        public string FinishedWares(int factureId)
        {
            var invoice = Controller.GetService<IInvoiceService>().GetInvoiceById(_session, factureId, "FACTURE_CONTAINER");
            if (invoice == null)
                return string.Empty;
            // Containers without a ware are skipped, and each ware is checked once.
            return FinishedWareNames(invoice.FACTURE_CONTAINER.Where(c => c.WARE_ID != null).Select(c => c.WARE_ID.Value).Distinct().ToList());
        }

        /// <summary>
        /// The wares of the order that are finished, as text for the waiter; empty when all are there.
        /// An edited order is checked only for the wares it orders more of than the saved invoice.
        /// </summary>
        public string AreWaresAvailable(DatasetFacture datasetFacture, bool isEdited)
        {
            // Quantities are summed per ware across all rows, so a ware on two rows is checked as
            // one total.
            var ordered = datasetFacture.FACTURE_CONTAINER.GroupBy(c => c.WARE_ID).ToDictionary(g => g.Key, g => g.Sum(c => c.FACTURE_CONTAINER_WARE_QUANTITY_VC));
            if (isEdited)
            {
                // This needs the FACTURE row; its id picks the saved invoice.
                var saved = Controller.GetService<IInvoiceService>().GetInvoiceById(_session, datasetFacture.FACTURE[0].FACTURE_ID, "FACTURE_CONTAINER");
                // When the saved invoice is not found, every ordered ware is checked.
                if (saved != null)
                {
                    foreach (var savedWare in saved.FACTURE_CONTAINER.Where(c => c.WARE_ID != null).GroupBy(c => c.WARE_ID.Value))
                    {
                        // A ware is left out when the ordered total is at or below the saved
                        // total. For example, saved 2 and ordered 2 is not checked, but ordered 3
                        // is.
                        if (ordered.ContainsKey(savedWare.Key) && ordered[savedWare.Key] <= savedWare.Sum(c => c.FACTURE_CONTAINER_WARE_QUANTITY_VC ?? 0))
                            ordered.Remove(savedWare.Key);
                    }
                }
            }
            return FinishedWareNames(ordered.Keys.ToList());
        }

        private string FinishedWareNames(List<int> wareIds)
        {
            // With no ids, the service is not called.
            if (wareIds.Count == 0)
                return string.Empty;
            var finished = Controller.GetService<IWareService>().GetFinishedWareList(wareIds).Select(w => w.WARE_NAME_VC).ToList();
            if (finished.Count == 0)
                return string.Empty;
            // A heading line, then one finished ware name per line.
            return "محصولات زیر تمام شدند:\r\n " + string.Join("\r\n", finished);
        }

        public bool SaveFacture(DatasetFacture datasetFacture, bool isEdited)
        {
            // Guid.Empty skips the table-token check. The result is the first summary row's flag.
            return SaveFactureForNewConsole(datasetFacture, isEdited, Guid.Empty)[0]["IsSuccessful"].Equals(true);
        }

        /// <summary>
        /// Saves the handheld's order as a new invoice or over the one it edits. The save is refused
        /// (IsSuccessful false) when the table's token is no longer the one the handheld read, or the
        /// edited invoice's row version is not the one it sent; Guid.Empty skips the token check.
        /// </summary>
        public DatasetFacture.FactureSummaryDataTable SaveFactureForNewConsole(DatasetFacture datasetFacture, bool isEdited, Guid currentTableToken)
        {
            var summary = new DatasetFacture.FactureSummaryDataTable();
            // Only the first FACTURE row is used, and the table must have one.
            var row = datasetFacture.FACTURE[0];
            // The token is read for the table the order names. A mismatch refuses the save before
            // anything is loaded or written.
            if (currentTableToken != Guid.Empty && Controller.GetService<Zennenex.POS.Saloon.Data.Shared.ITableRepository>().GetTableToken(row.FACTURE_OUTPUT_ID) != currentTableToken)
            {
                summary.AddFactureSummaryRow(false, row.FACTURE_ID, 0, DateTime.Now, null);
                return summary;
            }

            using (var unitOfWork = UnitOfWork())
            {
                // The containers and their descriptions are loaded so the old ones can be deleted
                // below.
                var invoice = isEdited ? unitOfWork.Invoice.GetInvoiceById(row.FACTURE_ID, "FACTURE_CONTAINER.FACTURE_CONTAINER_DESCRIPTION") : new FACTURE();
                // A missing edited invoice is refused. Row versions are compared only when both
                // sides have one.
                if (isEdited && (invoice == null || (row.RowRevision != null && invoice.RowRevision != null && !row.RowRevision.SequenceEqual(invoice.RowRevision))))
                {
                    summary.AddFactureSummaryRow(false, row.FACTURE_ID, 0, DateTime.Now, null);
                    return summary;
                }

                // FACTURE_Total_PRINT_NO_IN is not copied, so the stored print count is kept.
                invoice.FACTURE_DESCRIPTION_VC = row.FACTURE_DESCRIPTION_VC;
                invoice.FACTURE_OUTPUT_ID = row.FACTURE_OUTPUT_ID;
                invoice.USERS_ID = row.USERS_ID;
                invoice.FACTURE_DAMPING_IN = row.FACTURE_DAMPING_IN;
                invoice.FACTURE_DAMPING_PRICE_IN = row.FACTURE_DAMPING_PRICE_IN;
                invoice.FACTURE_TOTAL_PRICE_IN = row.FACTURE_TOTAL_PRICE_IN;
                invoice.SOURCE_TYPE_ID = row.SOURCE_TYPE_ID;
                invoice.FACTURE_KitchenDescription_VC = row.Facture_kitchenDescription_VC;
                invoice.GuestCount = row.GuestCount;
                // This is read by name; DBNull keeps the invoice's current service kind.
                invoice.FACTURE_SERVICE_KIND_IN = row.IsNull("FACTURE_SERVICE_KIND_IN") ? invoice.FACTURE_SERVICE_KIND_IN : (int)row["FACTURE_SERVICE_KIND_IN"];
                // The member is overwritten only when one is sent, so a save never clears it.
                if (!row.IsNull("MEMBER_ID"))
                    invoice.MEMBER_ID = row.MEMBER_ID;
                // The time comes from the server's clock, not the handheld's.
                var now = unitOfWork.GetServerDateTime();
                invoice.LastEditDateTime = now;
                // The creation time is set only for a new invoice; an edit keeps it.
                if (!isEdited)
                    invoice.FACTURE_TIMEDATE_DT = now;

                var containers = unitOfWork.Repo<FACTURE_CONTAINER>();
                if (isEdited)
                {
                    // The lists are copied before deleting. Descriptions are deleted before their
                    // container.
                    foreach (var old in invoice.FACTURE_CONTAINER.ToList())
                    {
                        foreach (var description in old.FACTURE_CONTAINER_DESCRIPTION.ToList())
                            unitOfWork.Repo<FACTURE_CONTAINER_DESCRIPTION>().Delete(description);
                        containers.Delete(old);
                    }
                }
                // Every sent row becomes a new container, and ids sent by the handheld are not
                // used.
                foreach (var containerRow in datasetFacture.FACTURE_CONTAINER)
                {
                    // The descriptions come through the dataset relation, so only rows under this
                    // container's FACTURE_CONTAINER_ID are copied.
                    var container = new FACTURE_CONTAINER
                    {
                        FACTURE_CONTAINER_ROW = containerRow.FACTURE_CONTAINER_ROW,
                        WARE_ID = containerRow.WARE_ID,
                        FACTURE_CONTAINER_WARE_QUANTITY_VC = containerRow.FACTURE_CONTAINER_WARE_QUANTITY_VC,
                        FACTURE_CONTAINER_WARE_PRICE_IN = containerRow.FACTURE_CONTAINER_WARE_PRICE_IN,
                        FACTURE_CONTAINER_DESCRIPTION_VC = containerRow.FACTURE_CONTAINER_DESCRIPTION_VC,
                        FACTURE_CONTAINER_DESCRIPTION = containerRow.GetChildRows("FK_FACTURE_CONTAINER_FACTURE_CONTAINER_DESCRIPTION")
                            .Select(d => new FACTURE_CONTAINER_DESCRIPTION { DESCRIPTION_ID = (int)d["DESCRIPTION_ID"] }).ToList()
                    };
                    invoice.FACTURE_CONTAINER.Add(container);
                }

                if (isEdited)
                    unitOfWork.Invoice.Update(invoice);
                else
                    unitOfWork.Invoice.Add(invoice);
                // One Save writes the deletes, the new containers and the invoice together.
                unitOfWork.Save();
                // These values are read after Save. The RowRevision sent back is what the next
                // edit must return to pass the check above.
                summary.AddFactureSummaryRow(true, invoice.FACTURE_ID, invoice.FACTURE_TOTAL_PRICE_IN ?? 0, invoice.FACTURE_TIMEDATE_DT ?? now, invoice.RowRevision);
            }
            return summary;
        }

        /// <summary>
        /// How long ago the order was taken.
        /// </summary>
        public TimeSpan GetTimeSpanOrderDate(DateTime orderDate)
        {
            using (var unitOfWork = UnitOfWork())
            {
                // The server's clock is used; the result is negative when orderDate is later than
                // it.
                return unitOfWork.GetServerDateTime() - orderDate;
            }
        }

        /// <summary>
        /// The active reservations not yet done.
        /// </summary>
        public DatasetReservation GetReservations()
        {
            var dataset = new DatasetReservation();
            using (var unitOfWork = UnitOfWork())
            {
                // Only reservations that are active and not done are listed. The guest count is
                // sent as text, and the start falls back to the creation time.
                foreach (var reservation in unitOfWork.Repo<RESERVATION>().GetMany(r => r.RESERVATION_IS_ACTIVE_BL && !r.RESERVATION_IS_DONE_BL))
                    dataset.Reservation.AddReservationRow(reservation.RESERVATION_ID, reservation.RESERVATION_RESERVER_NAME_VC, reservation.RESERVATION_GUEST_COUNT_IN.ToString(),
                        reservation.RESERVATION_FROM_DATETIME_DT ?? reservation.RESERVATION_CREATE_DATETIME_DT);
            }
            return dataset;
        }

        public bool BindFactureToReserve(int factureId, int reserveId)
        {
            using (var unitOfWork = UnitOfWork())
            {
                var invoice = unitOfWork.Invoice.GetInvoiceById(factureId);
                if (invoice == null)
                    return false;
                // reserveId is stored as given.
                invoice.RESERVATION_ID = reserveId;
                unitOfWork.Invoice.Update(invoice);
                unitOfWork.Save();
                return true;
            }
        }

        /// <summary>
        /// Counts a print of the table's invoice and/or pays it off (by card when bankId is given);
        /// false when the table has no invoice or it changed since the handheld read it.
        /// </summary>
        public bool PrintAndPayOffFacture(int tableId, bool doPrint, bool doPayoff, int userId, int bankId, string printerName, int bankPOSPrice, byte[] factureRowVersion)
        {
            using (var unitOfWork = UnitOfWork())
            {
                var invoice = unitOfWork.Invoice.GetInvoiceByTableId(tableId);
                // A stale or missing invoice means nothing is printed, counted or paid.
                if (invoice == null || !IsSameVersion(invoice, factureRowVersion))
                    return false;
                // The print counter rises even when the print below fails.
                if (doPrint)
                    unitOfWork.Invoice.IncreaseInvoicePrintNumberById(invoice.FACTURE_ID);
                if (doPayoff)
                    unitOfWork.Invoice.PayOffInvoice(invoice.FACTURE_ID, userId, bankId, bankPOSPrice);
                unitOfWork.Save();
                // Printing comes after Save, so a failed save prints nothing.
                if (doPrint)
                    new Zennenex.POS.PrintController.Accounting.PrintController(invoice.FACTURE_ID).PrintFacture(true);
                return true;
            }
        }

        private static bool IsSameVersion(FACTURE invoice, byte[] rowVersion)
        {
            // A missing version on either side counts as the same version.
            return rowVersion == null || invoice.RowRevision == null || rowVersion.SequenceEqual(invoice.RowRevision);
        }

        /// <summary>
        /// Prints the order of the table's invoice in the kitchens (Zennenex.POS.PrintController.Accounting's PrintController).
        /// </summary>
        public bool PrintOrder(int tableId, bool isEdited, byte[] factureRowVersion)
        {
            var invoice = Controller.GetService<IInvoiceService>().GetInvoiceByTableId(_session, tableId);
            if (invoice == null || !IsSameVersion(invoice, factureRowVersion))
                return false;
            return new Zennenex.POS.PrintController.Accounting.PrintController(invoice.FACTURE_ID).PrintOrder(isEdited, false, true);
        }

        /// <summary>
        /// The order on the table as text, one ware a line.
        /// </summary>
        public string GetPrintOrderStringOnPacket(int tableId)
        {
            var invoice = Controller.GetService<IInvoiceService>().GetInvoiceByTableId(_session, tableId, "FACTURE_CONTAINER.WARE");
            if (invoice == null)
                return string.Empty;
            // Wares are listed by row number, as "name × quantity". A missing ware gives an empty
            // name before the ×.
            return string.Join(Environment.NewLine, invoice.FACTURE_CONTAINER.OrderBy(c => c.FACTURE_CONTAINER_ROW)
                .Select(c => c.WARE?.WARE_NAME_VC + " × " + c.FACTURE_CONTAINER_WARE_QUANTITY_VC));
        }

        public bool ChangeTableOfFacture(int factureId, int tableId)
        {
            Controller.GetService<IFactureService>().ChangeTableOfFacture(factureId, tableId, true, false);
            // This always returns true; the service's exceptions propagate.
            return true;
        }

        /// <summary>
        /// Whether the handheld's session is still open.
        /// </summary>
        public bool AreYouAlive(string ppcName)
        {
            return _session != null && _session.LogoutTime == null && _session.KillTime == null;
        }

        public PpcSetting GetSettings(int userId)
        {
            return new PpcSetting
            {
                RestaurantName = CurrentSettings.RestaurantName,
                WaiterMenuId = CurrentSettings.SWaiterMenuId,
                AskPrintOrder = CurrentSettings.AskPrintOrderPPC,
                WaiterCallMessage = CurrentSettings.SMenuWaiterCallMessage
            };
        }

        /// <summary>
        /// Sends the message to the waiters in charge of the table: kept for each until he deletes it,
        /// and published on his own routing key. False when no waiter has the table.
        /// </summary>
        public bool SendMessageForWaiter(int tableId, string message)
        {
            List<int> waiterUserIds;
            using (var unitOfWork = UnitOfWork())
            {
                // These are the waiters in charge of the table, through their table assignments.
                var waiterIds = unitOfWork.Repo<FACTURE_INCHARGE_OUTPUT>().GetMany(o => o.FACTURE_OUTPUT_O_ID == tableId).Select(o => o.FACTURE_INCHARGE_I_ID).ToList();
                waiterUserIds = unitOfWork.Repo<FACTURE_INCHARGE>().GetMany(w => waiterIds.Contains(w.FACTURE_INCHARGE_ID) && w.UserId != null).Select(w => w.UserId.Value).Distinct().ToList();
            }
            // Nothing is stored or published when no waiter has the table.
            if (waiterUserIds.Count == 0)
                return false;

            // The same message object goes into every waiter's list.
            var messageDto = new MessageDto { TableId = tableId, Message = message };
            var sender = new Zennenex.RabbitMQ.Sender.Configuration(new Zennenex.RabbitMQ.Sender.Connections.ZennenexConnection());
            foreach (var userId in waiterUserIds)
            {
                // The lists are plain List instances, so every read and write locks the list
                // itself.
                var messages = WaiterMessages.GetOrAdd(userId, id => new List<MessageDto>());
                lock (messages)
                    messages.Add(messageDto);
                // Each waiter gets the message on his own routing key, suffixed with his user id.
                new MessageForWaiterProducer(sender.rabbitProducer, RoutingKeyConstants.MessageForWaiterId + "_" + userId).Publish(messageDto);
            }
            sender.Disconnect();
            return true;
        }

        /// <summary>
        /// Deletes the session's waiter's message about the table; messageId is its place in his list.
        /// </summary>
        public bool DeleteMessageForWaiter(int messageId, int tableId)
        {
            // messageId indexes a snapshot, so ids shift when an earlier message is deleted.
            var messages = GetAllMessageForWaiter();
            // The table id must also match, so a shifted index cannot delete another table's
            // message.
            if (messageId < 0 || messageId >= messages.Count || messages[messageId].TableId != tableId)
                return false;
            List<MessageDto> stored;
            if (!WaiterMessages.TryGetValue(_session.UserId, out stored))
                return false;
            // This removes by item, not by index, since the list may have changed since the
            // snapshot.
            lock (stored)
                return stored.Remove(messages[messageId]);
        }

        public List<MessageDto> GetAllMessageForWaiter()
        {
            List<MessageDto> messages;
            if (!WaiterMessages.TryGetValue(_session.UserId, out messages))
                return new List<MessageDto>();
            // The copy is made under the lock, so the caller can read it without locking.
            lock (messages)
                return messages.ToList();
        }

        /// <summary>
        /// The customer's call from the table (a digital menu's waiter call), or null when none waits.
        /// </summary>
        public string GetMessageFromCustomer(int tableId)
        {
            using (var unitOfWork = UnitOfWork())
            {
                // Only whether a call exists matters; every table gets the same configured
                // message.
                if (unitOfWork.Repo<WAITER_CALL>().FirstOrDefault(c => c.FACTURE_OUTPUT_ID == tableId) == null)
                    return null;
            }
            return CurrentSettings.SMenuWaiterCallMessage;
        }

        /// <summary>
        /// Clears the table's customer calls once the waiter has received them.
        /// </summary>
        public bool ReceivedMessage(int tableId, bool isReceived)
        {
            // false deletes nothing.
            if (!isReceived)
                return false;
            using (var unitOfWork = UnitOfWork())
            {
                var calls = unitOfWork.Repo<WAITER_CALL>();
                // The calls are listed before deleting, so the query is not read while it changes.
                foreach (var call in calls.GetMany(c => c.FACTURE_OUTPUT_ID == tableId).ToList())
                    calls.Delete(call);
                unitOfWork.Save();
            }
            return true;
        }

        public List<string> GetPrintersName()
        {
            // These are the printers installed on the server machine.
            return PrinterSettings.InstalledPrinters.Cast<string>().ToList();
        }

        public bool Logout()
        {
            Zennenex.POS.NewBusiness.Security.SecurityService.Logout(_session);
            return true;
        }

        public DatasetUser GetUsers()
        {
            var dataset = new DatasetUser();
            using (var unitOfWork = UnitOfWork())
            {
                // Users whose enable flag is null are kept.
                foreach (var user in unitOfWork.User.GetMany(u => u.USERS_ENABLE != false))
                    dataset.USERS.AddUSERSRow(user.USERS_ID, user.USERS_NAME_VC, user.USERS_FULL_NAME_VC);
            }
            return dataset;
        }

        public Guid ChangeTableToken(int tableId)
        {
            // A new token makes saves that carry the old one fail in SaveFactureForNewConsole.
            return Controller.GetService<Zennenex.POS.Saloon.Data.Shared.ITableRepository>().ChangeTableToken(tableId);
        }
    }
}
