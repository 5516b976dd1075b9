/*
 * Builds a courier picker by keeping the console's FactureOutputs whose DriverCategoryTypeId
 * equals the Courier output type, wrapping each as a CourierCategoryVm, which in turn wraps each
 * of its Drivers as a CourierVm. Choosing a courier through SelectedCourier either closes the
 * dialog with a true result, when IsInOrderPage is set, or passes the courier to
 * ConsoleWindowVm.Instance.SelectCourier. OkCommand and CloseFrmCommand raise CloseRequested,
 * which a dialog service listens to. ConsoleWindowVm.Instance must already exist at construction,
 * because the constructor reads its FactureOutputs.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.Console.ViewModel.Delivery
{
    public class CourierCategoryPageVm:DependencyObject, IDialogCloseRequested
    {
        /// <summary>
        /// OkCommand calls this with true and CloseFrmCommand with false. With no subscriber,
        /// nothing happens.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }
        public DialogActionCommand CloseFrmCommand { get; set; }
        public DialogActionCommand OkCommand { get; set; }
        public event System.EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.Register("IsVisible", typeof(bool), typeof(CourierCategoryPageVm), new PropertyMetadata(false));

        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }


        public static readonly DependencyProperty SelectedCourierCategoryProperty =
            DependencyProperty.Register("SelectedCourierCategory", typeof(CourierCategoryVm), typeof(CourierCategoryPageVm), new PropertyMetadata(null));
        public CourierCategoryVm SelectedCourierCategory
        {
            get { return (CourierCategoryVm)GetValue(SelectedCourierCategoryProperty); }
            set { SetValue(SelectedCourierCategoryProperty, value); }
        }

        /// <summary>
        /// The callback runs only when the value actually changes, so choosing the courier that is
        /// already selected does nothing. A null new value is ignored. In order-page mode, the
        /// courier is left in SelectedCourier for the dialog's caller to read, and SelectCourier is
        /// not called.
        /// </summary>
        public static readonly DependencyProperty SelectedCourierProperty =
            DependencyProperty.Register("SelectedCourier", typeof(CourierVm), typeof(CourierCategoryPageVm),
                new PropertyMetadata(null, (d, e) =>
                {
                    var courierCategoryPageVM = d as CourierCategoryPageVm;
                    var courier = e.NewValue as CourierVm;
                    if (courier != null)
                    {
                        if (courierCategoryPageVM.IsInOrderPage)
                        {
                            // OkCommand is always assigned in the constructor, so this call cannot
                            // find it null once construction has finished.
                            courierCategoryPageVM.OkCommand.Execute();
                            return;
                        }

                        ConsoleWindowVm.Instance.SelectCourier(courier);
                    }
                }));
        public CourierVm SelectedCourier
        {
            get { return (CourierVm)GetValue(SelectedCourierProperty); }
            set { SetValue(SelectedCourierProperty, value); }
        }

        /// <summary>
        /// Filled once, in the constructor. Later changes to FactureOutputs are not reflected here.
        /// </summary>
        private ObservableCollection<CourierCategoryVm> _courierCategories = new ObservableCollection<CourierCategoryVm>();
        public ObservableCollection<CourierCategoryVm> CourierCategories => _courierCategories;
       
        /// <summary>
        /// Decides which branch the SelectedCourier callback takes, so it must be set before a
        /// courier is chosen.
        /// </summary>
        public static readonly DependencyProperty IsInOrderPageProperty =
       DependencyProperty.Register("IsInOrderPage", typeof(bool), typeof(CourierCategoryPageVm), new PropertyMetadata(false));
        public bool IsInOrderPage
        {
            get { return (bool)GetValue(IsInOrderPageProperty); }
            set { SetValue(IsInOrderPageProperty, value); }
        }

        public CourierCategoryPageVm()
        {
            // For example, with three outputs of which two have the Courier type id, two
            // categories are added, in source order.
            foreach (var courierCategory in ConsoleWindowVm.Instance.FactureOutputs.Where(w => w.DriverCategoryTypeId == (int)Zennenex.Infrastructure.Enums.FactureOutputType.Courier))
                _courierCategories.Add(new CourierCategoryVm(courierCategory));
           
            CloseFrmCommand = DialogActionCommand.CreateCancelCommand(this);
            OkCommand = DialogActionCommand.CreateOkCommand(this);
        }
        /// <summary>
        /// Does nothing on an empty list. It selects only the category and leaves SelectedCourier
        /// untouched.
        /// </summary>
        public void SetFirstCourierCategory()
        {
            if (CourierCategories.Count>0)
                SelectedCourierCategory = CourierCategories[0];
        }
    }
    /// <summary>
    /// Name is copied from the model once, at construction. Later changes to the DriverCategory do
    /// not update it.
    /// </summary>
    public class CourierCategoryVm : DependencyObject
	{
        DriverCategory _model;
        public CourierCategoryVm(DriverCategory model)
        {
            _model = model;
            UpdateVmFromModel();
            // Drivers must not be null, since foreach over a null sequence throws
            // NullReferenceException.
            foreach (var courier in this._model.Drivers)
            {
                _couriers.Add(new CourierVm(courier));
            }
        }

        public static readonly DependencyProperty NameProperty =
        DependencyProperty.Register("Name", typeof(string), typeof(CourierCategoryVm), new PropertyMetadata(""));
        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }


        private ObservableCollection<CourierVm> _couriers = new ObservableCollection<CourierVm>();
        public ObservableCollection<CourierVm> Couriers => _couriers;

    
        void UpdateVmFromModel()
        {
            Name = _model.Name;
        }
    }
  
}
