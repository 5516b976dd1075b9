/*
 * Stores stock charges sent from the central office and books them as purchases.
 * CreatePurchaseFactureChargeBrnachStock maps the incoming DTO and skips it if a record with the
 * same server id exists. Otherwise, inside one TransactionScope, it saves a local charge record
 * with its items, creates a purchase facture with one container row per item, and has the purchase
 * facture service post inventory transactions and accounting articles.
 * EditControlCenterChargeBranchStock replaces a stored charge's items and copies its date and
 * status, also in one transaction.
 */
using Zennenex.Accounting.Business.Shared;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.Model.ControlCenter.DTO;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.ControlCenter.Enums;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.SettingController.EntityModels;
using Zennenex.POS.SettingController.Business.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Zennenex.POS.ControlCenter.Data.Shared;
using System.Transactions;
using ItemUnitType = Zennenex.POS.Model.SettingController.EntityModels.ItemUnitType;

namespace Zennenex.POS.ControlCenter.Business.Services.Common
{
    public class ControlCenterChargeBranchStockService : GenericEntityService<ControlCenterChargeBranchStock, IControlCenterChargeBranchStockRepository>, IControlCenterChargeBranchStockService
    {
        private readonly IFinancialYearService _financialYearService;
        private readonly IPurchaseFactureService _purchaseFactureService;
        private readonly ISettingControllerService _settingControllerService;
        /// <summary>
        /// This snapshot is taken when the service is built and supplies the central-office account
        /// check and the seller account. The container quantity rule reads GlobalSettings again at
        /// each use.
        /// </summary>
        private readonly GlobalSetting _globalSettings;

        public ControlCenterChargeBranchStockService(IFinancialYearService financialYearService,
            IPurchaseFactureService purchaseFactureService,
            ISettingControllerService settingControllerService,IControlCenterChargeBranchStockRepository repository) : base(repository)
        {
            _financialYearService = financialYearService;
            _purchaseFactureService = purchaseFactureService;
            _settingControllerService = settingControllerService;
             _globalSettings= _settingControllerService.GlobalSettings;
        }
        public void CreatePurchaseFactureChargeBrnachStock(ControlCenterChargeBranchStockDto controlCenterChargeBranchStockDto)
        {
            // Uses AutoMapper's static Mapper, so a map from the DTO to
            // ControlCenterChargeBranchStock must already be configured. The mapped Id is treated
            // as the server id.
            var chargeBranchStock = Mapper.Map<ControlCenterChargeBranchStock>(controlCenterChargeBranchStockDto);
            // Looks for an earlier copy of the same charge by ServerEntityId. When one exists the
            // method ends without changes, so delivering the same DTO again creates no second
            // record or facture.
            var controlCenterChargeBranchStock = _repository.GetSingle(i => i.ServerEntityId == chargeBranchStock.Id,"ControlCenterChargeBranchStockItems.Item");
            if (controlCenterChargeBranchStock == null)
            {
                // Checked before the transaction opens, so a central-office account of 0 stops the
                // method with an Exception before anything is written.
                if (_globalSettings.ControlCenterCentralOfficeAccountId==0)
                {
                    throw new Exception("حساب دفتر مرکزی مشخص نشده است" + Environment.NewLine +
                        "در محل زیر می توانید حساب دفتر مرکزی را تعیین نمایید" + Environment.NewLine +
                        "مدیریت -> تنظیمات یکپارچه -> مرکز کنترل -> حساب دفتر مرکزی");
                }
                // Every write below runs in this scope. If any step throws, Complete is never
                // reached, and disposing the scope rolls back the work enlisted in it.
                using (var transaction=new TransactionScope())
                {
                    // A fresh entity is built instead of saving the mapped one, so only the server
                    // id and the items' ids, prices and quantities come from the DTO. The record
                    // starts as NotCharged at the local current time.
                    controlCenterChargeBranchStock = new ControlCenterChargeBranchStock
                    {
                        CreatedOn = DateTime.Now,
                        Status = ChargeBranchStockStatus.NotCharged,
                        ServerEntityId = chargeBranchStock.Id
                    };
                    foreach (var item in chargeBranchStock.ControlCenterChargeBranchStockItems)
                    {
                        controlCenterChargeBranchStock.ControlCenterChargeBranchStockItems.Add(new ControlCenterChargeBranchStockItem()
                        {
                            ItemId = item.ItemId,
                            Price = item.Price,
                            Quantity = item.Quantity
                        });
                    }
                    _repository.Add(controlCenterChargeBranchStock);
                    
                    // save purchase facture
                    string descriptions = "";
                    int financialYearId = 0;
                    int serialNumber = 0;
                    int sellerAccountId = 0;
                    sellerAccountId = _globalSettings.ControlCenterCentralOfficeAccountId;
                    descriptions = string.Format("بابت شارژ مواد اولیه از دفتر مرکزی");
                    financialYearId = _financialYearService.GetActiveFinancialYear().Id;
                    serialNumber = _purchaseFactureService.GetNewSerialNumber(financialYearId);
                    PurchaseFacture purchaseFacture = new PurchaseFacture
                    {
                        Date = DateTime.Now,
                        Descriptions = descriptions,
                        DiscountPrice = 0,
                        FinancialYearId = financialYearId,
                        OwnerUserId = 1,
                        SellerAccountId = sellerAccountId,
                        SerialNumber = serialNumber,
                        TransportationCost = 0
                    };
                    // The calls after this use purchaseFacture.Id, so Add must assign the new
                    // facture's key.
                    _purchaseFactureService.Add(purchaseFacture);

                    // save purchase facture containers
                    List<PurchaseFactureContainer> containers = new List<PurchaseFactureContainer>();
                    // Rows are numbered from 1 in the order of the DTO's items, so three items
                    // become rows 1, 2 and 3.
                    int rowNumber = 1;
                    foreach (var entity in chargeBranchStock.ControlCenterChargeBranchStockItems)
                    {
                        // The mapping must fill entity.Item, because its BaseInventoryId and Id
                        // are read here. The quantity goes to whichever of PrimaryQuantity or
                        // SecondaryQuantity matches ItemRequestContainerUnitType, and the other
                        // gets 0. The primary quantity and the price are cast to int, which
                        // truncates toward zero: 2.7 becomes 2 and 1500.9 becomes 1500.
                        PurchaseFactureContainer container = new PurchaseFactureContainer
                        {
                            Descriptions = "",
                            DiscountPrice = 0,
                            InventoryId = entity.Item.BaseInventoryId,
                            ItemId = entity.Item.Id,
                            PrimaryQuantity = _settingControllerService.GlobalSettings.ItemRequestContainerUnitType == ItemUnitType.Primary ? (int)entity.Quantity : 0,
                            SecondaryQuantity = _settingControllerService.GlobalSettings.ItemRequestContainerUnitType == ItemUnitType.Secondary ? entity.Quantity : 0,
                            PrimaryUnitPrice = (int)(entity.Price),
                            RowNumber = rowNumber++,
                            ItemTax = 0
                        };
                        containers.Add(container);
                    }
                    _purchaseFactureService.UpdateContainers(purchaseFacture.Id, containers);

                    //save accounting articles
                    _purchaseFactureService.AddInventoryTransactions(purchaseFacture.Id);
                    _purchaseFactureService.SaveAccountingArticles(purchaseFacture.Id,true,0);
                    transaction.Complete();
                }
                
                
            }
        }
        /// <summary>
        /// Returns the edited record, or null when no charge has entity.Id. Only the item list,
        /// CreatedOn and Status are taken from the argument.
        /// </summary>
        public ControlCenterChargeBranchStock EditControlCenterChargeBranchStock(ControlCenterChargeBranchStock entity)
        {
            // Both services are resolved through Controller rather than through this instance; the
            // lookup and Edit below go through the resolved service.
            var controlCenterChargeBranchStockService = Controller.GetService<IControlCenterChargeBranchStockService>();
            var controlCenterChargeBranchStockItemService = Controller.GetService<IControlCenterChargeBranchStockItemService>();

            var controlCenterChargeBranchStock = controlCenterChargeBranchStockService.GetSingle(c => c.Id == entity.Id, "ControlCenterChargeBranchStockItems");
            if (controlCenterChargeBranchStock != null)
            {
                using (var transaction=new TransactionScope())
                {
                    // ToList copies the item collection first, so deleting items does not change
                    // the collection being enumerated.
                    foreach (var item in controlCenterChargeBranchStock.ControlCenterChargeBranchStockItems.ToList())
                    {
                        controlCenterChargeBranchStockItemService.Delete(item);
                    }

                    foreach (var item in entity.ControlCenterChargeBranchStockItems)
                    {
                        // Item is set to null so each new row is linked by ItemId alone and
                        // carries no related Item object into Add.
                        controlCenterChargeBranchStockItemService.Add(new ControlCenterChargeBranchStockItem
                        {
                            ControlCenterChargeBranchStockId = entity.Id,
                            ItemId = item.ItemId,
                            Price = item.Price,
                            Quantity = item.Quantity,
                            Item = null
                        });
                    }

                    controlCenterChargeBranchStock.CreatedOn = entity.CreatedOn;
                    controlCenterChargeBranchStock.Status = entity.Status;
                    controlCenterChargeBranchStock = controlCenterChargeBranchStockService.Edit(controlCenterChargeBranchStock);
                    transaction.Complete();
                }
            }
            return controlCenterChargeBranchStock;
        }
    }
}
