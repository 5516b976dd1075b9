/*
 * Holds the discount rows shown in a discount information dialog and the row currently selected
 * among them. Rows arrive one at a time from discount data through AddDiscountDetails, or as a
 * whole list through SetDiscountDetailsList, which also sorts them and selects the first. The
 * constructor builds the accept, OK and cancel commands, and accepting only runs the OK command.
 * CloseRequested is how the dialog host learns to close with a result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Zennenex.POS.BusinessLogic.Console.Discount.Business;
using Zennenex.POS.Console.ViewModel.Discounts;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.ViewModel;

namespace Zennenex.POS.Console.ViewModel.Order
{
    public class DiscountInformationPageVm : DependencyObject, IDialogCloseRequested
    {
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new Dialog.DialogCloseRequestedEventArgs(dialogResult));
        }

        /// <summary>
        /// Backing store for SelectedDiscountDetails, so the selected row can be bound; it stays
        /// null until a non-empty list is set.
        /// </summary>
        public static readonly DependencyProperty SelectedDiscountDetailsProperty =
           DependencyProperty.Register("SelectedDiscountDetails",
               typeof(DiscountRowVm),
               typeof(DiscountInformationPageVm),
               new PropertyMetadata(null));


        private ObservableCollection<DiscountRowVm> _discountDetails = new ObservableCollection<DiscountRowVm>();
        public DiscountInformationPageVm()
        {
            AcceptCommand = new AlwaysOnCommand(Accept);
            OkCommand = DialogActionCommand.CreateOkCommand(this);
            CancelCommand = DialogActionCommand.CreateCancelCommand(this);
        }

        public AlwaysOnCommand AcceptCommand { get; set; }
        public DialogActionCommand CancelCommand { get; set; }
        public DialogActionCommand OkCommand { get; set; }

        public DiscountRowVm SelectedDiscountDetails
        {
            get { return (DiscountRowVm)GetValue(SelectedDiscountDetailsProperty); }
            set { SetValue(SelectedDiscountDetailsProperty, value); }
        }
        public ObservableCollection<DiscountRowVm> DiscountDetails
        {
            get { return _discountDetails; }
        }

        /// <summary>
        /// Wraps the discount data in a new row and appends it at the end, without re-sorting and
        /// without changing the selection.
        /// </summary>
        public void AddDiscountDetails(BaseDiscountData baseDiscountData)
        {
            var discountRow = new DiscountRowVm(baseDiscountData);
            _discountDetails.Add(discountRow);
        }
        public void SetDiscountDetailsList(List<DiscountRowVm> listDiscountDetail)
        {
            // An empty list leaves the current rows and selection untouched.
            if (listDiscountDetail.Count == 0)
            {
                return;
            }
            _discountDetails = new ObservableCollection<DiscountRowVm>();
            foreach (var list in listDiscountDetail)
            {
                _discountDetails.Add(list);
            }

            // Rows are ordered by their discount master price, highest first: prices 5, 20 and 10
            // come out as 20, 10, 5, and the 20 row becomes the selected one below.
            _discountDetails = new ObservableCollection<DiscountRowVm>(
                           _discountDetails.OrderByDescending(a => a.Model.DiscountMaster.Price).ToList());

            if (_discountDetails.Any())
            {
                SelectedDiscountDetails = _discountDetails.First();
            }
        }

        void Accept()
        {
            OkCommand.Execute();
        }
    }
}
