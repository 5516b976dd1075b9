/*
 * Wraps a sales BankPos entity as a WPF dependency object so that its id, name and device
 * availability can be data-bound. The constructor keeps the entity and copies its values at once.
 * Setting the bound properties never writes back to the entity, and later changes to the entity
 * appear only when UpdateVmFromModel runs again.
 */
using System.Windows;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Console.ViewModel.Bank
{
    public class BankPosVm:DependencyObject
    {
        private BankPos _model;

        public BankPosVm(BankPos model)
        {
            _model = model;
            UpdateVmFromModel();
        }
        public int Id
        {
            get => (int)GetValue(IdProperty);
            set => SetValue(IdProperty, value);
        }
        public string Name
        {
            get => (string)GetValue(NameProperty);
            set => SetValue(NameProperty, value);
        }
        public bool DeviceIsAvailable
        {
            get => (bool)GetValue(DeviceIsAvailableProperty);
            set => SetValue(DeviceIsAvailableProperty, value);
        }
        public static readonly DependencyProperty IdProperty = DependencyProperty.Register("Id", typeof(int), typeof(BankPosVm), new PropertyMetadata(0));
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(BankPosVm), new PropertyMetadata(""));
        public static readonly DependencyProperty DeviceIsAvailableProperty = DependencyProperty.Register("DeviceIsAvailable", typeof(bool), typeof(BankPosVm), new PropertyMetadata(false));

        public void UpdateVmFromModel()
        {
            Id = _model.Id;
            Name = _model.Name;
            // A null availability on the entity is shown as false, which is also the property's
            // registered default.
            DeviceIsAvailable = _model.DeviceIsAvailable ?? false;
        }
    }
}
