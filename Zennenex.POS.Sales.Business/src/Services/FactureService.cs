/*
 * Handles invoices, with most members handing their arguments straight to the repository. Adding,
 * creating, editing, cancelling and deleting an invoice also call ISaleFactureService to keep
 * inventory transactions in step with it. CalculateTotalPayment prices an invoice from its lines:
 * it sums ware and description prices and lets FactureContainerService set each line's service
 * tax, discount and tax. It then adds a delivery discount, totals everything and applies the
 * rounding rule from CurrentSettings. GetLastInvoiceNumber picks the next invoice number and
 * restarts it daily when the settings ask for that.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Enums;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.Accounting.Business.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Sales.ViewModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;
using Zennenex.POS.SettingController.Business.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Zennenex.POS.Sales.Business.Services
{
    public class FactureService : GenericEntityService<Facture, IFactureRepository>, IFactureService
    {
        /// <summary>
        /// Set from the constructor; called after invoice changes to add, remove or reprocess
        /// inventory transactions for the invoice id.
        /// </summary>
        private ISaleFactureService _saleFactureService;
        private IFactureContainerService _factureContainerService;
        private IFinancialYearService _financialService;

        public FactureService(IFactureRepository repository, ISaleFactureService saleFactureService
            , IFactureContainerService factureContainer, IFinancialYearService financialService) : base(repository)
        {
            _saleFactureService = saleFactureService;
            _factureContainerService = factureContainer;
            _financialService = financialService;
        }

        /// <summary>
        /// The inventory calls take entity.Id and run after base.Add. The value returned is
        /// base.Add's result.
        /// </summary>
        public override Facture Add(Facture entity)
        {
            var result = base.Add(entity);
            _saleFactureService.AddInventoryTransactions(entity.Id);
            _saleFactureService.WareInventoryProcessAddedFacture(entity.Id);
            return result;
        }

        /// <summary>
        /// GetLastInvoiceNumber calls this with Id as the key and a top of 1 to fetch the newest
        /// invoice.
        /// </summary>
        public List<Facture> GetAllByOrderDescTop<TKey>(System.Linq.Expressions.Expression<Func<Facture, TKey>> orderBy, int top, params string[] includePathes)
        {
            return _repository.GetAllByOrderDescTop(orderBy, top, includePathes);
        }

        public int GetCountOnlineOrders(DateTime minDate, int stationId)
        {
            return _repository.GetCountOnlineOrders(minDate,stationId);
        }

        public Facture GetInvoiceOnTable(int factureOutputId)
        {
            return _repository.GetInvoiceOnTable(factureOutputId);
        }

        public void UpdateInvoiceAfterIntegratedPrint(List<int> factureIds)
        {
            _repository.UpdateInvoiceAfterIntegratedPrint(factureIds);
        }

        public void DeleteFactureContainers(int id)
        {
            _repository.DeleteFactureContainers(id);
        }

        /// <summary>
        /// Matches on ServerId, not on the local Id.
        /// </summary>
        public Facture GetByServerId(int serverId, params string[] includePathes)
        {
            return GetSingle(f => f.ServerId == serverId, includePathes);
        }

        /// <summary>
        /// Cancelling keeps the row: it is marked deleted with the current time and saved through
        /// Edit. Its inventory transactions are then removed and the deletion is processed.
        /// </summary>
        public void CancelFacture(int id)
        {
            Facture facture = GetSingle(f => f.Id == id);
            facture.IsDeleted = true;
            facture.DeleteDate = DateTime.Now;
            Edit(facture);
            _saleFactureService.RemoveInventoryTransactions(id);
            _saleFactureService.WareInventoryProcessDeletedFacture(id);
        }

        /// <summary>
        /// Inventory is undone first and the row is then removed from the repository, whereas
        /// CancelFacture keeps the row.
        /// </summary>
        public void Delete(int id)
        {
            _saleFactureService.RemoveInventoryTransactions(id);
            _saleFactureService.WareInventoryProcessDeletedFacture(id);
            _repository.Delete(id);
        }

        /// <summary>
        /// Example: if the newest invoice by Id has FactureNumber 41, the result is 42, and a null
        /// FactureNumber gives 1. With no invoices the result is 1 and the daily reset is not
        /// checked.
        /// </summary>
        public int GetLastInvoiceNumber()
        {
            int invoiceNumber = 1;
            // The service is resolved through Controller rather than called on this instance.
            var factures = Controller.GetService<IFactureService>().GetAllByOrderDescTop(f => f.Id, 1);
            if (factures != null && factures.Count > 0)
            {
                invoiceNumber = (factures.First().FactureNumber ?? 0) + 1;
                //*mehr98* ==>  در زمان ایجاد فاکتور جدید شماره صورتحساب باید از جدول تنظیمات جاری برای ریست کردن آن در زمان صدا زده
                //شود و نتیجه آن در اینجا باشد
                if (CurrentSettings.IsResetFactureDaily)
                {
                    // The reset applies when the current hour is at or past ResetFactureIdHour and
                    // the stored last update date is set and earlier than now. Convert.ToDateTime
                    // parses that string with the current culture and throws on text it cannot
                    // read.
                    if (DateTime.Now.Hour >= CurrentSettings.ResetFactureIdHour &&
                        //*mehr98* ==> چون وقتی شماره فاکتور ریست شود هم ریست میشود سمت مشتری همان 24 ساعت گذشته میگزدد
                        //پس مشکلی یبش نمیاید
                        !string.IsNullOrEmpty(CurrentSettings.FactureNumberlastUpdateDate) &&
                        Convert.ToDateTime(CurrentSettings.FactureNumberlastUpdateDate) < DateTime.Now)
                    {
                        invoiceNumber = CurrentSettings.ResetFactureFirstNumber;
                    }
                }
            }
            return invoiceNumber;
        }

        /// <summary>
        /// Returns the adjustment to add to amount, not the rounded amount. It is 0 when the caller
        /// passes false, when RoundFacturePrice is off, or when the type matches no case.
        /// RoundFacturePriceTo must be nonzero, because the modulo in the Ceil and Normal branches
        /// throws on zero.
        /// </summary>
        public int CalculateRounding(int amount, bool IsCalculateRoundedPrice = true)
        {
            if (!IsCalculateRoundedPrice)
            {
                return 0;
            }

            if (!CurrentSettings.RoundFacturePrice)
            {
                return 0;
            }

            int roundPriceAmount = 0;

            switch (CurrentSettings.RoundFacturePriceType)
            {
                case Zennenex.Infrastructure.Enums.RoundPriceType.Ceil:
                    if (amount % CurrentSettings.RoundFacturePriceTo == 0)
                    {
                        roundPriceAmount = amount;
                    }
                    else
                    {
                        // RoundFacturePriceTo / 2 is integer division done before the cast, so a
                        // step of 5 gives a half of 2.
                        roundPriceAmount = (int)Math.Round(((double)amount - (double)(CurrentSettings.RoundFacturePriceTo / 2)) / CurrentSettings.RoundFacturePriceTo, 0) * CurrentSettings.RoundFacturePriceTo;
                    }
                    break;
                case Zennenex.Infrastructure.Enums.RoundPriceType.Floor:
                    // Math.Round with no mode sends halves to the even number, so 2.5 steps
                    // becomes 2 and 3.5 becomes 4.
                    roundPriceAmount = (int)Math.Round((double)amount / (double)CurrentSettings.RoundFacturePriceTo, 0) * CurrentSettings.RoundFacturePriceTo;
                    break;
                case Zennenex.Infrastructure.Enums.RoundPriceType.Normal:
                    if (amount % CurrentSettings.RoundFacturePriceTo == 0)
                    {
                        roundPriceAmount = amount;
                    }
                    else
                    {
                        roundPriceAmount = (int)Math.Round(((double)amount + (double)(CurrentSettings.RoundFacturePriceTo / 2)) / CurrentSettings.RoundFacturePriceTo, 0) * CurrentSettings.RoundFacturePriceTo;
                    }
                    break;
                default:
                    roundPriceAmount = amount;
                    break;
            }

            // Example: if a branch turns 12600 into 13000, the method returns 400, and
            // CalculateTotalPayment adds that to its total.
            return roundPriceAmount - amount;
        }

        /// <summary>
        /// Sums unit price times absolute quantity over the lines and leaves descriptions out.
        /// Absolute values are used because CreateFactureContainer stores quantities as negatives,
        /// and a null unit price or quantity counts as zero.
        /// </summary>
        public int TotalWarePrice(List<FactureContainer> wares)
        {
            double totalWarePrice = 0;

            foreach (var factureContainer in wares)
            {
                totalWarePrice += (factureContainer.UnitPrice ?? 0) * (factureContainer.Quantity < 0 ? -1 * factureContainer.Quantity ?? 0 : factureContainer.Quantity ?? 0);
            }
            return Convert.ToInt32(totalWarePrice);
        }

        /// <summary>
        /// Each line's description prices are summed and multiplied by its absolute quantity, so
        /// descriptions 200 and 300 on quantity -3 add 1500. Every line's
        /// FactureContainerDescriptions must be non-null, because the inner foreach reads it
        /// directly.
        /// </summary>
        public int TotalDescriptionPrice(List<FactureContainer> wares)
        {
            double totalDescriptionPrice = 0;
            double totalEachDescription = 0;
            foreach (var factureContainer in wares)
            {
                totalEachDescription = 0;
                foreach (var description in factureContainer.FactureContainerDescriptions)
                {
                    totalEachDescription += description.Description.Price;
                }
                totalDescriptionPrice += Convert.ToInt32(totalEachDescription * (factureContainer.Quantity < 0 ? -1 * factureContainer.Quantity ?? 0 : factureContainer.Quantity ?? 0));
            }

            return Convert.ToInt32(totalDescriptionPrice);
        }

        public List<Facture> GetFactures(DateTime? fromDate, DateTime? toDate, string serviceType, int? sourceType,
                            bool? isPaidOff, bool? isDebit, int? fromId, int? toId, bool? isDeleted, string outputIds,
                            int index, int take, bool? isDelivered, int? memberId, int? userId, int? branchId, string memberName
                            , bool? factureOnTable, int? factureNumber, string memberKindTitle = null)
        {
            return _repository.GetFactures(fromDate, toDate, serviceType, sourceType, isPaidOff, isDebit, fromId, toId, isDeleted, outputIds, index, take, isDelivered, memberId, userId, branchId,memberName, factureOnTable, factureNumber, memberKindTitle);
        }

        public DateTime GetServerDate()
        {
            return _repository.GetServerDate();
        }

        public bool IsLastInvoiceNotPaidOff(int userId)
        {
            return _repository.IsLastInvoiceNotPaidOff(userId);
        }

        public bool IsExistFutureInvoice()
        {
            return _repository.IsExistFutureInvoice();
        }

        /// <summary>
        /// Runs the same inventory steps as Add, after the repository call.
        /// </summary>
        public void CreateNewInvoice(Facture entity)
        {
            _repository.CreateNewInvoice(entity);
            _saleFactureService.AddInventoryTransactions(entity.Id);
            _saleFactureService.WareInventoryProcessAddedFacture(entity.Id);
        }

        /// <summary>
        /// Existing inventory transactions are removed and added again so they follow the edited
        /// lines, and then the edit is processed for ware inventory.
        /// </summary>
        public Facture EditWithContainers(Facture entity, int userId)
        {
            _repository.EditInvoice(entity, userId);

            _saleFactureService.RemoveInventoryTransactions(entity.Id);
            _saleFactureService.AddInventoryTransactions(entity.Id);
            _saleFactureService.WareInventoryProcessEditedFacture(entity.Id);

            return entity;
        }

        public Facture GetFactureFromFactureContainer(int factureContainerId)
        {
            return _repository.GetFactureFromFactureContainer(factureContainerId);
        }

        public Facture GetFactureFromFactureContainerDescription(int factureContainerDescription)
        {
            return _repository.GetFactureFromFactureContainerDescription(factureContainerDescription);
        }

        public InvoiceViewPageReportInfo GetTotalInvoiceEditCountAndEditUser(int factureId)
        {
            return _repository.GetTotalInvoiceEditCountAndEditUser(factureId);
        }

        /// <summary>
        /// Overwrites the invoice's price fields and line prices and returns the same object.
        /// calcDeliveryPrice drops only the delivery price and delivery tax from the final sum. The
        /// delivery price still feeds each line's discount percent and the delivery discount.
        /// </summary>
        public Facture CalculateTotalPayment(Facture facture, bool IsCalculateRoundedPrice = true, bool calcDeliveryPrice = true)
        {
            // A container service with no repository, used only for its price arithmetic; being
            // new on each call, its discountable total starts from zero.
            FactureContainerService containerService = new FactureContainerService(null);

            int totalPrice = 0;
            int serviceTax = 0;
            int discount = 0;
            int tax = 0;
            int deliveryPaymentTaxPrice = 0;
            int deliveryPaymentDiscountPrice = 0;
            int discountPercent = 0;

            // The first nonzero of DiscountPercent and DiscountPrice is passed on as the discount:
            // 100 or less is read as a percent and anything above as an amount. A null
            // DiscountPercent is not equal to 0 in C#, so it takes the first branch and yields 0.
            if (facture.DiscountPercent != 0)
                discountPercent = facture.DiscountPercent ?? 0;
            else if (facture.DiscountPrice != 0)
                discountPercent = facture.DiscountPrice ?? 0;

            // Both totals use absolute quantities, so taking them before CreateFactureContainer
            // negates the quantities gives the same result as taking them after.
            int totalWarePrice = TotalWarePrice(facture.FactureContainers.ToList());
            int totalDescriptionPrice = TotalDescriptionPrice(facture.FactureContainers.ToList());

            facture.WaresTotalPrice = totalWarePrice;
            facture.DescriptionsTotalPrice = totalDescriptionPrice;
            facture.FactureContainers = containerService.CreateFactureContainer(facture.FactureContainers.ToList(), facture.ServiceTaxPercent ?? 0, discountPercent, facture.DeliveryPaymentPrice ?? 0, facture.TaxPercent ?? 0);

            foreach (var fc in facture.FactureContainers)
            {
                serviceTax += fc.ServiceTaxPrice ?? 0;
                discount += fc.DiscountPrice ?? 0;
                tax += fc.TaxPrice ?? 0;
            }

            // The delivery discount uses the first line's DiscountPercent, which is the
            // invoice-wide percent whenever no line has a category discount. Example: delivery
            // 10000 at 5 percent gives 500.
            if (facture.FactureContainers.All(fc => fc.DefaultWareCategoryDiscountPercent == 0) && facture.DeliveryPaymentPrice != null && facture.FactureContainers.Count > 0)
            {
                deliveryPaymentDiscountPrice = Convert.ToInt32((((double?)facture.DeliveryPaymentPrice) * facture.FactureContainers.FirstOrDefault().DiscountPercent) / 100);
            }

            facture.DeliveryPaymentDiscountPrice = deliveryPaymentDiscountPrice;
            // deliveryPaymentTaxPrice stays 0 in this method, so TaxPrice is the sum of the line
            // taxes.
            facture.DeliveryPaymentTaxPrice = deliveryPaymentTaxPrice;

            facture.ServiceTaxPrice = serviceTax;
            // With a percent, the stored discount is the line discounts plus the delivery
            // discount. With an amount, the entered DiscountPrice is kept as it is rather than
            // replaced by the line sum. With neither, it is 0.
            if (facture.DiscountPercent != 0)
                facture.DiscountPrice = discount + deliveryPaymentDiscountPrice;
            else if (facture.DiscountPrice != 0)
                facture.DiscountPrice = facture.DiscountPrice ?? 0;
            else
                facture.DiscountPrice = 0;
            facture.TaxPrice = tax + (calcDeliveryPrice ? deliveryPaymentTaxPrice : 0);

            // Example: wares 30000, descriptions 3000, service tax 2970, discount 1800, tax 0 and
            // delivery 5000 give 39170 before rounding.
            totalPrice = (totalWarePrice + totalDescriptionPrice + (facture.ServiceTaxPrice ?? 0) - (facture.DiscountPrice ?? 0) + (facture.TaxPrice ?? 0) + (calcDeliveryPrice ? (facture.DeliveryPaymentPrice ?? 0) : 0));

            // The rounding adjustment is stored on its own and then added, so TotalPrice already
            // includes it.
            facture.RoundedPrice = CalculateRounding(totalPrice, IsCalculateRoundedPrice);
            totalPrice = totalPrice + (facture.RoundedPrice ?? 0);
            facture.TotalPrice = totalPrice;


            return facture;
        }

        /// <summary>
        /// The kitchen monitor calls go straight to the repository with no inventory step.
        /// </summary>
        public void SaveKitchenMonitorData(int factureId)
        {
            _repository.SaveKitchenMonitorData(factureId);
        }

        public void UpdateKitchenMonitorData(int factureId)
        {
            _repository.UpdateKitchenMonitorData(factureId);
        }

        public void DeleteKitchenMonitorData(int factureId)
        {
            _repository.DeleteKitchenMonitorData(factureId);
        }

        public int GetTotalReservationCashPrice(DateTime fromDate, DateTime toDate, int userId)
        {
            return _repository.GetTotalReservationCashPrice(fromDate, toDate, userId);
        }

        public void RemoveDiscountCardUsage(int invoiceId)
        {
            _repository.RemoveDiscountCardUsage(invoiceId);
        }

        public void FactureUpdateGuest(Facture facture, int GuestCount)
        {
            _repository.FactureUpdateGuest(facture, GuestCount);
        }

        public void FactureUpdateGarcon(Facture facture, int GarconId)
        {
            _repository.FactureUpdateGarcon(facture, GarconId);
        }

        public List<Facture> GetFactures(int pageIndex, int pageSize, System.Linq.Expressions.Expression<Func<Facture, bool>> whereClause, KeyValuePair<string, ListSortDirection> sortClause)
        {
            return _repository.GetFactures(pageIndex, pageSize, whereClause, sortClause);
        }

        public int GetFacturesTotalPage(System.Linq.Expressions.Expression<Func<Facture, bool>> whereClause)
        {
            return _repository.GetFacturesTotalPage(whereClause);
        }

        public int GetMemberInvoiceCount(int memberId, bool isPaidOff, bool isDebit, string find)
        {
            return _repository.GetMemberInvoiceCount(memberId, isPaidOff, isDebit, find);
        }

        /// <summary>
        /// The switches pass through unchanged, and the list of Driver comes back from the
        /// repository.
        /// </summary>
        public List<Driver> ChangeTableOfFacture(int factureID, int factureOutputId, bool updateFacture, bool isFactureDeletedOrPaid, bool returnOrderIntoTable = true)
        {
            return _repository.ChangeTableOfFacture(factureID, factureOutputId, updateFacture, isFactureDeletedOrPaid, returnOrderIntoTable);
        }

        /// <summary>
        /// Unlike Delete and CancelFacture, no ISaleFactureService call is made here; the
        /// repository call is the whole operation.
        /// </summary>
        public void DeleteInvoice(Facture facture, int userId)
        {
            _repository.DeleteInvoice(facture, userId);
        }

        public int GetFactureLastEditorUserId(int factureId)
        {
            return _repository.GetFactureLastEditorUserId(factureId);
        }

        public bool CheckFactureConcurrency(Facture facture)
        {
            return _repository.CheckFactureConcurrency(facture);
        }

        public void FactureIncreaseFacturePrintCount(Facture facture)
        {
            _repository.FactureIncreaseFacturePrintCount(facture);
        }

        public void FactureIncreaseOrderPrintCount(Facture facture)
        {
            _repository.FactureIncreaseOrderPrintCount(facture);
        }

        public void AutomaticFixTablesStatus()
        {
            _repository.AutomaticFixTablesStatus();
        }

        public void ForceTransactionsWaitAddFacture()
        {
            _repository.ForceTransactionsWaitAddFacture();
        }

        public void AssignInvoiceToDrive(Facture invoice, int driverId)
        {
            _repository.AssignInvoiceToDrive(invoice, driverId);
        }

        /// <summary>
        /// Paying off goes to the repository with no inventory step in this class.
        /// </summary>
        public void PayOffFacture(Facture entity)
        {
            _repository.PayOffFacture(entity);
        }

        public List<int> GetTotalPurchaseOfMember(int memberId, DateTime minDate)
        {
            return _repository.GetTotalPurchaseOfMember(memberId, minDate);
        }

        /// <summary>
        /// The discount request is handed to the repository unchanged.
        /// </summary>
        public void SaveDiscountInfoToProcessLater(ZennenexClubSetDiscountUsedRequest discountInfo)
        {
            _repository.SaveDiscountInfoToProcessLater(discountInfo);
        }
    }
}
