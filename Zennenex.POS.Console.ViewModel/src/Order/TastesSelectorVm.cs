/*
 * Drives the dialog in which the tastes of one order item are chosen. Show loads the food's
 * available tastes, marks those already on the item and opens the dialog modally. Accept then
 * rebuilds the item's taste list from the marks, composes its taste description text, asks the
 * item to recompute its raw price and runs the OK command. CloseRequested lets the dialog host
 * close with the result.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Order.Menu;
using Zennenex.POS.ViewModel;

namespace Zennenex.POS.Console.ViewModel.Order
{
    public class TastesSelectorVm : DependencyObject, IDialogCloseRequested
    {
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new Dialog.DialogCloseRequestedEventArgs(dialogResult));
        }

        public static readonly DependencyProperty CustomTasteProperty = DependencyProperty.Register("CustomTaste", typeof(string), typeof(TastesSelectorVm), new PropertyMetadata(""));

        public static readonly DependencyProperty OrderItemProperty =
                DependencyProperty.Register("OrderItem", typeof(OrderItemVm), typeof(TastesSelectorVm), new PropertyMetadata(null));

        ObservableCollection<TasteVm> _tastes = new ObservableCollection<TasteVm>();

        public TastesSelectorVm()
        {
            AcceptCommand = new AlwaysOnCommand(Accept);
            OkCommand = DialogActionCommand.CreateOkCommand(this);
            CancelCommand = DialogActionCommand.CreateCancelCommand(this);
        }
        /// <summary>
        /// Returns whatever dialog result the dialog helper gives back.
        /// </summary>
        public bool? Show(OrderItemVm orderItem)
        {
            OrderItem = orderItem;
            Tastes.Clear();
            CustomTaste = "";

            CustomTaste = orderItem.CustomTaste;
            // These are the TasteVm objects held by the food itself, so clearing IsSelected here
            // resets marks left on them by any earlier use of the dialog.
            foreach (var taste in orderItem.Food.Tastes)
            {
                taste.IsSelected = false;
                Tastes.Add(taste);
            }

            // Existing item tastes are matched to the available ones by description id; an item
            // taste with no match among the food's tastes is not shown.
            foreach (var taste in orderItem.OrderItemTastes)
            {
                var target = Tastes.FirstOrDefault(x => x.Model.DescriptionId == taste.Model.DescriptionId);
                if (target != null)
                {
                    target.IsSelected = true;
                }
            }


            return ConsoleWindow.DialogBoxHelper.ShowDialog(this);
        }

        public AlwaysOnCommand AcceptCommand { get; set; }
        public DialogActionCommand CancelCommand { get; set; }
        public DialogActionCommand OkCommand { get; set; }

        public void Accept()
        {
            // The item's tastes are rebuilt from scratch, and each selected taste becomes a new
            // order item taste carrying its description id and description.
            OrderItem.OrderItemTastes.Clear();
            OrderItem.CustomTaste = CustomTaste;
            OrderItem.DescriptionTaste = "";

            foreach (var taste in Tastes)
            {
                if (taste.IsSelected)
                {
                    OrderItem.OrderItemTastes.Add(new OrderItemTasteVm(new Model.Sales.EntityModels.FactureContainerDescription()
                    {
                        DescriptionId = taste.Model.DescriptionId,
                        Description = taste.Model.Description
                    }, taste.Model.Description.Name));
                }
                else
                {
                    var target = OrderItem.OrderItemTastes.FirstOrDefault(x => x.TasteId == taste.TasteId);
                    if (target != null)
                    {
                        OrderItem.OrderItemTastes.Remove(target);
                    }
                }
            }

            // Selected names are joined with a bare comma, and custom text is appended after a
            // comma and space: Spicy and Mild with custom text no salt give "Spicy,Mild, no salt",
            // while custom text alone gives just that text.
            if (Tastes.Count != 0)
                OrderItem.DescriptionTaste = string.Join(",", Tastes.Where(ii => ii.IsSelected).Select(s => s.TasteName));


            if (!string.IsNullOrEmpty(CustomTaste))
            {
                OrderItem.DescriptionTaste += string.IsNullOrEmpty(OrderItem.DescriptionTaste) ? CustomTaste : ", " + CustomTaste;
            }

            // Runs after the tastes and description are set, so the recalculation sees the new
            // values.
            OrderItem.OnOrderItemUpdateTotalRawPrice();

            OkCommand.Execute();
        }

        public string CustomTaste
        {
            get { return (string)GetValue(CustomTasteProperty); }
            set { SetValue(CustomTasteProperty, value); }
        }

        public ObservableCollection<TasteVm> Tastes { get { return _tastes; } }

        public OrderItemVm OrderItem
        {
            get { return (OrderItemVm)GetValue(OrderItemProperty); }
            set { SetValue(OrderItemProperty, value); }
        }
    }
}
