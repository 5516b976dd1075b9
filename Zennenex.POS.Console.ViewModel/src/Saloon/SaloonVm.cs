/*
 * Builds the bindable table list for one saloon from a DriverCategory, one TableVm per driver, and
 * takes the saloon name from the category. Each table is placed at coordinates read through
 * Saloon.ReadFromXML and starts with the server date as its entry time. The constructor also trims
 * Model.Drivers down to the drivers it turned into tables. UpdateVmFromModel later reloads only
 * the tables flagged as modified. OnTableSelected raises TableSelected with the chosen TableVm.
 */
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.ViewModel;
using System.Collections.ObjectModel;
using System.Windows;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.BusinessLogic.Console.Saloon;
using System.Collections.Generic;
using System;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Tools;

namespace Zennenex.POS.Console.ViewModel.Saloon
{
    public class SaloonVm : DependencyObject
    {
        private ObservableCollection<TableVm> _tables = new ObservableCollection<TableVm>();
        public DriverCategory Model;

        public SaloonVm(DriverCategory model)
        {
            this.Model = model;
            var driverlist = new List<Driver>();
            foreach (var driver in Model.Drivers)
            {
                // Drivers with Id 1 or 10000 get no table. Because driverlist is assigned back to
                // Model.Drivers at the end, they are also removed from the model.
                if (driver.Id != 1 && driver.Id != 10000)
                { 
                driverlist.Add(driver);
                    int left=0, top=0;
                    // ReSharper disable once InconsistentNaming
                    Zennenex.POS.BusinessLogic.Console.Saloon.Saloon.ReadFromXML(driver.Id, ref left, ref top);
                    // The server date is fetched again for each driver.
                    var now = Zennenex.POS.BusinessLogic.Console.Invoice.Invoice.GetServerDate();
                    // ReSharper disable once ImpureMethodCallOnReadonlyValueField
                    Tables.Add(new TableVm(driver)
                    {
                        TableName = driver.Name,
                        EntryTime = now,
                        FactureTotal = 0,
                        GarsonName = driver.Name,
                        Location = new Point(left, top),
                        Shape = (TableShapes)driver.TableShape,
                        Status = (TableStatus)driver.FactureOutputState,
                        IsModifiedChenge = false,
                        IsEmptyTable = driver.FactureOutputState == (int)TableStatus.Empty ? true : false,
                        saloon =Model.Name
                    });
                }
            }
            Model.Drivers =  driverlist;
            SaloonName = Model.Name;
        }

        public void UpdateVmFromModel()
        {
            // ReSharper disable once ImpureMethodCallOnReadonlyValueField
            foreach (var tableVm in _tables)
            {
                // Only tables whose IsModifiedChenge flag is set, by a Location or Shape change or
                // by a confirmed deletion, are reloaded from the model and the stored layout.
                if (tableVm.IsModifiedChenge)
                {
                    tableVm.UpdateVmfromModel();
                }
            }
        }

        public event EventHandler<TableVm> TableSelected;

        private void OnTableSelected(TableVm table)
        {
            TableSelected?.Invoke(this, table);
        }

        public ObservableCollection<TableVm> Tables => _tables;

        public static readonly DependencyProperty SaloonNameProperty = DependencyProperty.Register(
            "SaloonName", typeof(string), typeof(SaloonVm), new PropertyMetadata(""));

        public string SaloonName
        {
            get { return (string)GetValue(SaloonNameProperty); }
            set { SetValue(SaloonNameProperty, value); }
        }
    }
}
