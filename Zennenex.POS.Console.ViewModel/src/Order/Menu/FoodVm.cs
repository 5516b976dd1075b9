/*
 * Wraps one menu ware record in a WPF dependency object, so the console menu can bind to its name,
 * image, tastes, active flag and the enabled state of two status buttons. The constructor copies
 * the record into bindable properties through UpdateVmFromModel and creates the two commands.
 * Charge and Finish check the ware-status permission, then save the status for WareId, passing
 * true and false respectively. Clone builds a copy from a cloned record and keeps the source's
 * values only for fields the record does not supply.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Zennenex.POS.BusinessLogic.Console.Order.Menu;
using Zennenex.POS.BusinessLogic.Console.Permissions;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Reservation;
using Zennenex.POS.Model;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.ViewModel;
using Zennenex.POS.SettingController.Business;
using Services = Zennenex.POS.SettingController.Business.Services;
using Ware = Zennenex.POS.Model.LegacyInventory.EntityModels.Ware;

namespace Zennenex.POS.Console.ViewModel.Order.Menu
{
    /// <summary>
    /// Derives from DependencyObject so the registered properties below notify WPF bindings.
    /// WareId, Barcode, Model and HasImage are plain properties and raise no change notification.
    /// </summary>
    public class FoodVm : DependencyObject, System.ICloneable
    {
        public System.Collections.ObjectModel.ObservableCollection<TasteVm> Tastes => _Tastes;

        /// <summary>
        /// Both button flags default to true. UpdateVmFromModel changes them only when the record
        /// has a status, so an item whose WareStatus is null shows both buttons enabled.
        /// </summary>
        public static readonly DependencyProperty IsEnabledFinishBtnProperty =
            DependencyProperty.Register(nameof(IsEnabledFinishBtn),
                typeof(bool), typeof(FoodVm), new PropertyMetadata(true));

        public static readonly DependencyProperty IsEnabledChargeBtnProperty =
            DependencyProperty.Register(nameof(IsEnabledChargeBtn),
                typeof(bool), typeof(FoodVm), new PropertyMetadata(true));

        public static readonly DependencyProperty ImageAddressProperty =
            DependencyProperty.Register(nameof(ImageAddress),
                typeof(ImageSource), typeof(FoodVm),
                new PropertyMetadata(null));

        public static readonly DependencyProperty FoodNameProperty =
            DependencyProperty.Register(nameof(FoodName),
                typeof(string), typeof(FoodVm),
                new PropertyMetadata(""));

        public static readonly DependencyProperty HasDeleteIconProperty =
            DependencyProperty.Register(nameof(HasDeleteIcon),
                typeof(bool), typeof(FoodVm),
                new PropertyMetadata(false));

        public static readonly DependencyProperty IsEnableProperty =
            DependencyProperty.Register(nameof(IsEnable),
                typeof(bool), typeof(FoodVm),
                new PropertyMetadata(true));

        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register(nameof(IsActive),
                typeof(bool), typeof(FoodVm),
                new PropertyMetadata(true));

        public static readonly DependencyProperty ImagePathProperty =
            DependencyProperty.Register(nameof(ImagePath),
                typeof(string), typeof(FoodVm),
                new PropertyMetadata(""));

        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register(nameof(IsSelected),
                typeof(bool), typeof(FoodVm),
                new PropertyMetadata(false));

        public static readonly DependencyProperty PriceProperty =
            DependencyProperty.Register(nameof(Price),
                typeof(int), typeof(FoodVm),
                new PropertyMetadata(0));

        /// <summary>
        /// UpdateVmFromModel clears and refills this list in place, so a bound list keeps the same
        /// instance. Only Clone replaces the instance, and only on its new copy.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<TasteVm> _Tastes =
           new System.Collections.ObjectModel.ObservableCollection<TasteVm>();

        /// <summary>
        /// Assigning this after construction does not refresh the bound properties, because only
        /// the constructor and Clone call UpdateVmFromModel.
        /// </summary>
        public Ware Model { get; set; }

        /// <summary>
        /// A null model leaves every property at its registered default and Tastes empty. The
        /// commands are created in either case.
        /// </summary>
        public FoodVm(Ware model)
        {
            if (model != null)
            {
                Model = model;
                UpdateVmFromModel();
            }

            FinishCommand = new AlwaysOnCommand(Finish);
            ChargeCommand = new AlwaysOnCommand(Charge);
        }

        /// <summary>
        /// Overwrites the bindable state in place, so it can run more than once on the same
        /// instance. Clone relies on this to replace values it copied from the source.
        /// </summary>
        private void UpdateVmFromModel()
        {
            var modelTastes = Model.WareDescriptions;

            Tastes.Clear();
            foreach (var item in modelTastes)
            {
                Tastes.Add(new TasteVm(item));
            }

            FoodName = Model.Name;
            WareId = Model.Id;
            // A missing active flag counts as inactive, overriding the registered default of true.
            IsActive = Model.IsActive ?? false;
            Barcode = Model.Barcode;
            // Worked case: a status equal to FoodStatus.OnProcess enables the item and the Finish
            // button and disables Charge. Any other non-null status disables the item and Finish
            // and enables Charge, so exactly one of the two buttons ends up on.
            if (Model.WareStatus != null)
            {
                if (Model.WareStatus == (int) FoodStatus.OnProcess)
                {
                    IsEnable = true; // این غذا به گارسون و میز داده شده

                    IsEnabledFinishBtn = true;
                    IsEnabledChargeBtn = false;
                }
                else
                {
                    IsEnable = false; // هنوز غذا شارژ نشده

                    IsEnabledChargeBtn = true;
                    IsEnabledFinishBtn = false;
                }
            }

            if (Model.WareStatus != null)
            {
                if (Model.WareStatus == (int) FoodStatus.OnProcess)
                {
                    IsEnable = true; // این غذا به گارسون و میز داده شده

                    IsEnabledFinishBtn = true;
                    IsEnabledChargeBtn = false;
                }
                else
                {
                    IsEnable = false; // هنوز غذا شارژ نشده

                    IsEnabledChargeBtn = true;
                    IsEnabledFinishBtn = false;
                }
            }

            // With images off in settings, ImageAddress keeps its current value, which is null on
            // a fresh instance. With images on, the image is looked up by WareId in the shared
            // menu image table.
            if (Services.CurrentSettings.WpfHasImageWare)
            {
                ImageAddress = MenuRequirements.WareImageSources[WareId];
            }
        }
        
        /// <summary>
        /// Bound through ChargeCommand. A refused permission throws an exception carrying the
        /// check's message, so nothing is saved. The button flags are not changed here; only
        /// UpdateVmFromModel sets them.
        /// </summary>
        private void Charge()
        {
            var permissionErrorMessage = "";
            if (Zennenex.POS.BusinessLogic.Console.Permissions.Invoice.CanChangeWareStatus(out permissionErrorMessage) == false)
            {
                throw new System.Exception(permissionErrorMessage);
            }

            Food.SaveStatus(WareId, true);
        }

        /// <summary>
        /// Mirrors Charge but saves status false for this ware.
        /// </summary>
        private void Finish()
        {
            var permissionErrorMessage = "";
            if (Zennenex.POS.BusinessLogic.Console.Permissions.Invoice.CanChangeWareStatus(out permissionErrorMessage) == false)
            {
                throw new System.Exception(permissionErrorMessage);
            }

            Food.SaveStatus(WareId, false);
        }


        /// <summary>
        /// Reads the current settings on each access, using the same condition that decides whether
        /// UpdateVmFromModel loads an image.
        /// </summary>
        public bool HasImage => Services.CurrentSettings.WpfHasImageWare;

        public AlwaysOnCommand  FinishCommand { get; set; }
        public AlwaysOnCommand ChargeCommand { get; set; }


        public int WareId { get; set; }
        public string Barcode { get; set; }

        public bool IsEnabledFinishBtn
        {
            get => (bool)GetValue(IsEnabledFinishBtnProperty);
            set => SetValue(IsEnabledFinishBtnProperty, value);
        }

        public bool IsEnabledChargeBtn
        {
            get => (bool)GetValue(IsEnabledChargeBtnProperty);
            set => SetValue(IsEnabledChargeBtnProperty, value);
        }

        public ImageSource ImageAddress
        {
            get => (ImageSource)GetValue(ImageAddressProperty);

            set => SetValue(ImageAddressProperty, value);
        }


        public string FoodName
        {
            get => (string)GetValue(FoodNameProperty);

            set => SetValue(FoodNameProperty, value);
        }

        public bool HasDeleteIcon
        {
            get => (bool)GetValue(HasDeleteIconProperty);

            set => SetValue(HasDeleteIconProperty, value);
        }


        public bool IsEnable
        {
            get => (bool)GetValue(IsEnableProperty);

            set => SetValue(IsEnableProperty, value);
        }

        public bool IsActive
        {
            get => (bool)GetValue(IsActiveProperty);

            set => SetValue(IsActiveProperty, value);
        }

        public string ImagePath
        {
            get => (string)GetValue(ImagePathProperty);

            set => SetValue(ImagePathProperty, value);
        }

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);

            set => SetValue(IsSelectedProperty, value);
        }

        public int Price
        {
            get => (int)GetValue(PriceProperty);

            set => SetValue(PriceProperty, value);
        }

        /// <summary>
        /// Order matters here. The constructor maps the cloned record, the initializer then copies
        /// the source's values, and the final UpdateVmFromModel maps the record again. As a result,
        /// FoodName, WareId, IsActive, Barcode and Tastes come from the cloned record, as do the
        /// status flags and the image when they apply. HasDeleteIcon, ImagePath, IsSelected and
        /// Price keep the source's values.
        /// </summary>
        public object Clone()
        {
            // The copied taste list is a new collection holding the same TasteVm objects. The
            // Clear in UpdateVmFromModel therefore empties the copy, not the source's Tastes.
            var newItem =
                new FoodVm(this.Model.Clone() as Ware)
                {
                    _Tastes = new System.Collections.ObjectModel.ObservableCollection<TasteVm>(_Tastes),
                    WareId = WareId,
                    IsEnabledFinishBtn = IsEnabledFinishBtn,
                    IsEnabledChargeBtn = IsEnabledChargeBtn,
                    ImageAddress = ImageAddress,
                    FoodName = FoodName,
                    HasDeleteIcon = HasDeleteIcon,
                    IsEnable = IsEnable,
                    IsActive = IsActive,
                    ImagePath = ImagePath,
                    IsSelected = IsSelected,
                    Price = Price
                };
            // Without this second mapping, the values copied by the initializer would stand in
            // place of the cloned record's values.
            newItem.UpdateVmFromModel();


            return newItem;
        }
    }
}
