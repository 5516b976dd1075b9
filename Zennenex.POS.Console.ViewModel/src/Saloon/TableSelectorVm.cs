/*
 * Dialog view model for choosing a saloon from a collection the caller supplies, closing with an
 * OK or cancel result. On construction it selects a default: the saloon whose model Id matches the
 * configured default category, otherwise the first one. SaloonsVisibility is a plain property that
 * reads the current settings on every get, so bindings get no notice when the settings or the
 * collection change.
 */
using Microsoft.Win32;
using Zennenex.POS.ViewModel;
using Zennenex.POS.Model;
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Security.Cryptography.X509Certificates;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Business;
using Zennenex.POS.SettingController.Business;
using Services = Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.Console.ViewModel.Saloon
{
    public class TableSelectorVm : DependencyObject,IDialogCloseRequested
    {
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;
        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }




        /// <summary>
        /// The constructor replaces this initial collection with the caller's instance. Saloons
        /// then exposes that same instance, so items the caller adds or removes show up here.
        /// </summary>
        private ObservableCollection<SaloonVm> _saloons = new ObservableCollection<SaloonVm>();


        /// <summary>
        /// The collection must be stored before SetSelectedSaloon runs, because that method reads
        /// Saloons. Passing null would make Any() throw.
        /// </summary>
        public TableSelectorVm(ObservableCollection<SaloonVm> saloon)
        {
            OkCommand = DialogActionCommand.CreateOkCommand(this);
            CloseCommand = DialogActionCommand.CreateCancelCommand(this);
            _saloons = saloon;
            SetSelectedSaloon();
        }


        public DialogActionCommand CloseCommand { get; set; }
        public DialogActionCommand OkCommand { get; set; }
        public bool SaloonsVisibility
        {
            get
            {
                // True only when the setting is on and there are at least two saloons. With a
                // single saloon there is nothing to choose between.
                return Services.CurrentSettings.SaloonViewShowTableCategories && Saloons.Count > 1;
            }
        }
        
        public SaloonVm SelectedSaloon
        {
            get { return (SaloonVm)GetValue(SelectedSaloonProperty); }
            set { SetValue(SelectedSaloonProperty, value); }
        }

        // Using a DependencyProperty as the backing store for SelectedSaloon.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SelectedSaloonProperty =
            DependencyProperty.Register("SelectedSaloon", typeof(SaloonVm), typeof(TableSelectorVm), new PropertyMetadata(null));

        public ObservableCollection<SaloonVm> Saloons { get {return _saloons; } }


        public void SetSelectedSaloon()
        {
            // An empty collection leaves SelectedSaloon at its null default.
            if(Saloons.Any())
            {
                // Example: with a default id of 3 and saloons with ids 1 and 3, saloon 3 is
                // picked. With a default id of 7, no saloon matches and the first saloon (id 1) is
                // picked. If ids repeat, the first match wins.
                SaloonVm saloon = Saloons.Where(s => s.Model.Id == Services.CurrentSettings.SaloonViewDefaultTableCategoryId).FirstOrDefault();
                if(saloon != null)
                {
                    SelectedSaloon = saloon;
                }
                else
                {
                    SelectedSaloon = Saloons.FirstOrDefault();
                }
            }
        }

    }
}
