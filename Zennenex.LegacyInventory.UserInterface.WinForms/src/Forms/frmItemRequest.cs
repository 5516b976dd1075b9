using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.UserInterface;
using Zennenex.Infrastructure.UserInterface.WinForms;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.UserInterface.WinForms.ListViews;
using Zennenex.LegacyInventory.UserInterface.WinForms.ViewModels;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.Forms
{
    /// <summary>
    /// One item request: its header in a property grid, its rows in the container list; items are
    /// added through frmSelectItem, the request is saved through IItemRequestService, marked ready
    /// to send, and printed with frmItemRequestReport.
    /// </summary>
    public class frmItemRequest : Zennenex.Infrastructure.UserInterface.WinForms.BaseControls.frmBaseDialog, IDialogFormHandler
    {
        /// <summary>
        /// Item requests are read, saved and marked ready to send only through this service.
        /// </summary>
        private IItemRequestService _itemRequestService;
        private PropertyGrid pgRequest;
        private ucItemRequestContainerList lsContainers;

        public frmItemRequest(IItemRequestService itemRequestService)
        {
            _itemRequestService = itemRequestService;
            pgRequest = new PropertyGrid { Dock = DockStyle.Top, Height = 180, Name = "pgRequest" };
            lsContainers = new ucItemRequestContainerList { Dock = DockStyle.Fill, Name = "lsContainers" };
            pnlMain.Controls.Add(lsContainers);
            // Docking starts from the last control added, so pgRequest takes the top 180 pixels
            // and lsContainers fills what is left.
            pnlMain.Controls.Add(pgRequest);
            // Every footer button docks Left, and the last one added is docked first. Each click
            // calls its action without sender or event args.
            foreach (var button in new[] { newButton("افزودن مواد اولیه", addItems), newButton("آماده ارسال", readyToSend), newButton("چاپ", print) })
                pnlFooter.Controls.Add(button);
            ClientSize = new System.Drawing.Size(855, 559);
            StartPosition = FormStartPosition.CenterParent;
            setHandler(this);
        }

        public ItemRequest Entity { get; set; }

        private Button newButton(string text, Action action)
        {
            var button = new Button { Text = text, Dock = DockStyle.Left, Width = 110 };
            button.Click += (s, e) => action();
            return button;
        }

        private void addItems()
        {
            var frm = (frmSelectItem)((IServiceProvider)DIContainer.Current.Kernel).GetService(typeof(frmSelectItem));
            frm.AllowMultiSelect = true;
            if (frm.ShowDialog(this) != DialogResult.OK)
                return;
            // Items is null until rows are loaded or added. A new request (Id 0) never gets rows
            // from LoadInitialData, so the collection is started here.
            var items = lsContainers.Items ?? new ObservableCollection<ItemRequestContainerVM>();
            // Items already in the list are skipped. The filter runs lazily against the growing
            // list, so an item picked twice is also added once. RowNumber follows the count: with
            // 3 rows, the next one gets 4.
            foreach (var item in frm.SelectedEntities.Where(i => !items.Any(c => c.ItemId == i.Id)))
                items.Add(new ItemRequestContainerVM { ItemId = item.Id, ItemName = item.Name, ItemCategoryId = item.ItemCategoryId, RowNumber = items.Count + 1 });
            // Assigned back so the list shows the collection even when it was created just above.
            lsContainers.Items = items;
        }

        private void readyToSend()
        {
            // The status changes only when AcceptInput returns true. Entity.Id is read after that
            // call.
            if (AcceptInput())
                _itemRequestService.SetStatusAsReadyToSend(Entity.Id);
        }

        private void print()
        {
            // With no rows the report still opens, with an empty list.
            var rows = lsContainers.Items == null ? new System.Collections.Generic.List<ItemRequestContainerVM>() : lsContainers.Items.ToList();
            using (var frm = new frmItemRequestReport(rows, Entity.SerialNumber.ToString(), Entity.CreateDateString, Entity.StatusString,
                Entity.SendDateString, Entity.AcceptDateString, Entity.DeliverDateString, Entity.Descriptions, Entity.BranchName))
                frm.ShowDialog(this);
        }

        #region IDialogFormHandler Members

        public void LoadInitialData()
        {
            // An unsaved request (Id 0) has no stored rows to load.
            if (Entity.Id == 0)
                return;
            // "Item" is passed so each row's Item is there for its name and category.
            var containers = _itemRequestService.GetItemRequestContainerItems(Entity.Id, "Item");
            lsContainers.Items = new ObservableCollection<ItemRequestContainerVM>(containers.Select(c => new ItemRequestContainerVM
            {
                Id = c.Id, ItemId = c.ItemId, ItemName = c.Item.Name, ItemCategoryId = c.Item.ItemCategoryId, RowNumber = c.RowNumber,
                RequestedQuantity = c.RequestedQuantity, AcceptedQuantity = c.AcceptedQuantity, DeliveredQuantity = c.DeliveredQuantity, UnitPrice = c.UnitPrice
            }));
        }

        public void ShowData()
        {
            pgRequest.SelectedObject = Entity;
        }

        public void SetControlsState()
        {
        }

        public bool SaveData()
        {
            // The header is stored before the rows, and the rows are keyed by Entity.Id as it
            // stands after Add or Edit.
            if (Entity.Id == 0)
                _itemRequestService.Add(Entity);
            else
                _itemRequestService.Edit(Entity);
            var rows = lsContainers.Items ?? new ObservableCollection<ItemRequestContainerVM>();
            // The whole row list is sent on every save. A row's Id is not carried over; only item,
            // row number, quantities and price are.
            _itemRequestService.UpdateItemRequestContainers(Entity.Id, rows.Select(c => new ItemRequestContainer
            {
                ItemId = c.ItemId, RowNumber = c.RowNumber, RequestedQuantity = c.RequestedQuantity,
                AcceptedQuantity = c.AcceptedQuantity, DeliveredQuantity = c.DeliveredQuantity, UnitPrice = c.UnitPrice
            }).ToList());
            return true;
        }

        public ValidationResult ValidateInput()
        {
            return new ValidationResult();
        }

        #endregion
    }
}
