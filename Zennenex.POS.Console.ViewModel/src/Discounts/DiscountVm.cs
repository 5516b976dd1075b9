/*
 * Backs a discount list screen: on construction it loads every discount from DiscountMasterLogic
 * into an observable collection and wires commands for new, view, edit and remove. New and Edit
 * open a DiscountDetailsVM in a multi-view dialog. Only when that dialog returns true do they
 * build a DiscountMaster with one DiscountDetail per selected member or ware group, save it, and
 * update the collection. DialogService and DialogMultiViewService are assigned from outside after
 * construction and must be set before any command runs, because the handlers call them without
 * null checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Dialog.DialogMultiView;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.Discount.EntityModels;
using Zennenex.POS.ViewModel;
using DiscountMasterLogic = Zennenex.POS.BusinessLogic.Console.Discount.Business.DiscountMaster;
using MessageBoxButton = Zennenex.POS.Console.ViewModel.Tools.MessageBoxButton;
using MessageBoxImage = Zennenex.POS.Console.ViewModel.Tools.MessageBoxImage;

namespace Zennenex.POS.Console.ViewModel.Discounts

{
    public partial class DiscountVm: DependencyObject, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Exposed read-only through DiscountRows, and the instance is never replaced. Bindings
        /// stay attached and only the contents change.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<DiscountDetailsVM> _discountRows=new System.Collections.ObjectModel.ObservableCollection<DiscountDetailsVM>();

        #endregion
        #region Ctors

        /// <summary>
        /// FillDiscounts runs here, so the business logic is queried as soon as the view model is
        /// created, before the dialog services can have been assigned.
        /// </summary>
        public DiscountVm()
        {
            NewCommand=new AlwaysOnCommand(New);
            RemoveCommand=new GenericAlwaysOnCommand<DiscountDetailsVM>(Remove);
            EditCommand=new GenericAlwaysOnCommand<DiscountDetailsVM>(Edit);
            ViewCommand=new GenericAlwaysOnCommand<DiscountDetailsVM>(View);
            FillDiscounts();

        } 
        #endregion
        #region Properties
        public IDialogService DialogService { get; set; }
        public AlwaysOnCommand NewCommand { get; set; }
        public IDialogMultiViewService DialogMultiViewService { get; set; }
        public GenericAlwaysOnCommand<DiscountDetailsVM> ViewCommand { get; set; }
        public GenericAlwaysOnCommand<DiscountDetailsVM> EditCommand { get; set; }
        public GenericAlwaysOnCommand<DiscountDetailsVM> RemoveCommand { get; set; }

        /// <summary>
        /// A dependency property so the view can bind the current row; it defaults to null. The
        /// command handlers below take their row as a parameter rather than reading this.
        /// </summary>
        public DiscountDetailsVM SelectedDiscountRow
        {
            get { return (DiscountDetailsVM)GetValue(SelectedDiscountRowProperty); }
            set { SetValue(SelectedDiscountRowProperty, value); }
        }


        public static readonly DependencyProperty SelectedDiscountRowProperty =
            DependencyProperty.Register("SelectedDiscountRow", typeof(DiscountDetailsVM), typeof(DiscountVm), new PropertyMetadata(null));


        public System.Collections.ObjectModel.ObservableCollection<DiscountDetailsVM> DiscountRows
        {
            get { return _discountRows; }
        } 
        #endregion
        #region Events

        public event PropertyChangedEventHandler PropertyChanged; 
        #endregion
        #region Methods
        /// <summary>
        /// Raises PropertyChanged only when at least one handler is subscribed.
        /// </summary>
        protected void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }




        /// <summary>
        /// The row is deleted from storage first and only then from the collection, so if
        /// DeleteDiscountMaster throws, the row stays listed. A discount that
        /// IsExitDiscountInFactures reports as in use is kept and a warning box is shown instead.
        /// </summary>
        private void Remove(DiscountDetailsVM obj)
        {
            if (DiscountMasterLogic.IsExitDiscountInFactures(obj.Id)==false)
            {
                DiscountMasterLogic.DeleteDiscountMaster(obj.Id);
                DiscountRows.Remove(obj);
            }
            else
            {
                var message = new MessageBoxVm("هشدار", new Exception("این تخفیف در فاکتور ها استفاده شده است نمی توانید آن را حذف کنید"), MessageBoxButton.OK,
                    MessageBoxImage.Information);
                DialogService.ShowDialog(message);
            }
            

        }

        /// <summary>
        /// The dialog works on a clone, so a cancelled dialog leaves the listed row unchanged.
        /// CanEdit is false when the discount is in use, letting the dialog restrict changes.
        /// </summary>
        private void Edit(DiscountDetailsVM discountRowVm)
        {
            var vm = discountRowVm.Clone() as DiscountDetailsVM;
            vm.DialogService = DialogService;
            vm.CanEdit = !DiscountMasterLogic.IsExitDiscountInFactures(discountRowVm.Id);
            var result = DialogMultiViewService.ShowDialog(vm, Mode.Edit);
            // The dialog result is a nullable bool; null and false both count as cancel.
            if (result != null && (bool)result)
            {
                try
                {
                    // Any exception from saving is shown in an error box. Because the collection
                    // is touched only after the logic call returns, a failed save leaves the list
                    // as it was.
                    EditDiscount(vm);
                }
                catch (Exception msg)
                {
                    var message = new MessageBoxVm("خطا", msg, MessageBoxButton.YesNo,
                        MessageBoxImage.Error);
                    DialogService.ShowDialog(message);
                }


            }
        }

        /// <summary>
        /// Passes the listed row itself, not a clone, since Read mode is not expected to change it.
        /// </summary>
        private void View(DiscountDetailsVM discountDetailsVM)
        {
            DialogMultiViewService.ShowDialog(discountDetailsVM, Mode.Read);
        }

        private void New()
        {
            // A new discount starts active and editable over an empty DiscountMaster.
            var vm = new DiscountDetailsVM(new DiscountMaster()) { IsActive = true ,CanEdit = true};
            vm.DialogService = DialogService;
            var result = DialogMultiViewService.ShowDialog(vm, Mode.Edit);
            if (result != null && (bool)result)
            {
                try
                {
                    CreateDiscount(vm);
                }
                catch (Exception msg)
                {
                    var message = new MessageBoxVm("خطا", msg, MessageBoxButton.YesNo,
                        MessageBoxImage.Error);
                    DialogService.ShowDialog(message);
                }
            }

        }




        private void EditDiscount(DiscountDetailsVM discountDetailsVM)
        {
            // A fresh model is filled from the view model. Unlike CreateDiscount, both Price and
            // Percent are copied whatever the discount type is.
            var discountMaster = new DiscountMaster();
            discountMaster.Id = discountDetailsVM.Id;
            discountMaster.DiscountName = discountDetailsVM.Name;
            discountMaster.Price = discountDetailsVM.Price;
            discountMaster.Percent = discountDetailsVM.Percent;
            discountMaster.IsActive = discountDetailsVM.IsActive;
            discountMaster.DiscountDetails = new List<DiscountDetail>();
            foreach (var selectedMemberGroup in discountDetailsVM.SelectedMemberGroups)
            {
                var discountDetail = new DiscountDetail();
                // Member and ware group selections both become DiscountDetail rows keyed only by
                // GroupMasterId. A Value that Convert.ToInt32 cannot parse throws, which the
                // caller's catch reports.
                discountDetail.GroupMasterId = Convert.ToInt32(selectedMemberGroup.Value);
                discountMaster.DiscountDetails.Add(discountDetail);
            }

            foreach (var selectedWareGroup in discountDetailsVM.SelectedWareGroups)
            {
                var discountDetail = new DiscountDetail();
                discountDetail.GroupMasterId = Convert.ToInt32(selectedWareGroup.Value);
                discountMaster.DiscountDetails.Add(discountDetail);
            }

            DiscountMasterLogic.EditDiscount(discountMaster);
            // Swaps the old row for the edited clone. Remove-then-Add moves it to the end: rows A,
            // B, C with A edited become B, C, A'. If no row has that Id, nothing is added.
            var firstOrDefault = _discountRows.FirstOrDefault(a => a.Id == discountDetailsVM.Id);
            if (firstOrDefault!= null)
            {
                _discountRows.Remove(firstOrDefault);
                _discountRows.Add(discountDetailsVM);
            }
        }

        private void CreateDiscount(DiscountDetailsVM discountDetailsVM)
        {
            var discountMaster = new DiscountMaster();
            discountMaster.DiscountName = discountDetailsVM.Name;
            // Only the amount matching CurrentDiscountType is copied; the other stays at the new
            // model's default.
            if (discountDetailsVM.CurrentDiscountType == DiscountType.Price)
                discountMaster.Price = discountDetailsVM.Price;
            else if (discountDetailsVM.CurrentDiscountType == DiscountType.Percent)
                discountMaster.Percent = discountDetailsVM.Percent;
            discountMaster.IsActive = discountDetailsVM.IsActive;
            discountMaster.DiscountDetails = new List<DiscountDetail>();
            foreach (var selectedMemberGroup in discountDetailsVM.SelectedMemberGroups)
            {
                var discountDetail = new DiscountDetail();
                discountDetail.GroupMasterId = Convert.ToInt32(selectedMemberGroup.Value);
                discountMaster.DiscountDetails.Add(discountDetail);
            }

            foreach (var selectedWareGroup in discountDetailsVM.SelectedWareGroups)
            {
                var discountDetail = new DiscountDetail();
                discountDetail.GroupMasterId = Convert.ToInt32(selectedWareGroup.Value);
                discountMaster.DiscountDetails.Add(discountDetail);
            }
            // The Id returned by the save is stored on the model. The model is then attached to
            // the view model and UpdateVmFromModel refreshes it before the row is listed.
            discountMaster.Id = DiscountMasterLogic.CreateDiscountGroup(discountMaster);
            discountDetailsVM._model = discountMaster;
            discountDetailsVM.UpdateVmFromModel();
            _discountRows.Add(discountDetailsVM);

            

        }


        /// <summary>
        /// A null result from GetDiscounts leaves the list empty. Rows created here get no
        /// DialogService; Edit sets it only on its clone.
        /// </summary>
        private void FillDiscounts()
        {
            var discounts = DiscountMasterLogic.GetDiscounts();
            if (discounts != null)
            {
                foreach (var discountMaster in discounts)
                {
                    var discountRowVm = new DiscountDetailsVM(discountMaster);

                    _discountRows.Add(discountRowVm);
                }
            }

        } 
        #endregion
    }
}
