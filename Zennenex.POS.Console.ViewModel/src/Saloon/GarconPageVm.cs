/*
 * Backs a dialog for choosing the garcon of the current order. GetGarcons(true) fetches the full
 * list on a BackgroundWorker and refills Garcons on the UI dispatcher. The view binds
 * SelectedGarcon, and SelectGarconCommand writes that choice onto Order.Model; an order with a
 * nonzero Id also has the change sent through the invoice logic. After the command runs, the
 * save-order button is enabled and OkCommand is executed, so the dialog closes even when no
 * selection was applied.
 */
using Zennenex.POS.BusinessLogic.Console.Saloon;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Model.Saloon.EntityModels;
using Zennenex.POS.ViewModel;
using Zennenex.Utility.LogManager;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;

namespace Zennenex.POS.Console.ViewModel.Saloon
{
    public class GarconPageVm : DependencyObject, IDialogCloseRequested
    {
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;
        /// <summary>
        /// Copies the handler to a local first, so an unsubscribe between the null check and the
        /// call cannot cause a null invocation. The nullable dialog result (true, false or null) is
        /// handed to the listeners unchanged.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            var ev = CloseRequested;
            if (ev != null)
                ev(this, new DialogCloseRequestedEventArgs(dialogResult));
        }

        #region Fields

        /// <summary>
        /// Created once and never replaced: a reload clears and refills this same instance, so
        /// views bound to Garcons keep receiving the changes.
        /// </summary>
        private ObservableCollection<GarconVm> _garcons = new ObservableCollection<GarconVm>();

        #endregion

        #region public

        public GarconPageVm()
        {
            // The dialog commands receive this instance, which implements IDialogCloseRequested.
            // SelectGarcon executes OkCommand, so it must be created here before the command can
            // run.
            OkCommand = DialogActionCommand.CreateOkCommand(this);
            CloseCommand = DialogActionCommand.CreateCancelCommand(this);
            // The selection handler is parameterless and reads SelectedGarcon and Order from this
            // instance when it runs.
            SelectGarconCommand = new AlwaysOnCommand(SelectGarcon);

        }

        /// <summary>
        /// Dependency property behind SelectedGarcon. Its default is null, which SelectGarcon
        /// treats as no choice made.
        /// </summary>
        public static readonly DependencyProperty SelectedGarconProperty = DependencyProperty.Register("SelectedGarcon",
                                                                                typeof(GarconVm),
                                                                                typeof(GarconPageVm),
                                                                                new PropertyMetadata(null, (d, e) =>
                                                                                {

                                                                                }));

        public AlwaysOnCommand SelectGarconCommand { get; set; }
        public DialogActionCommand CloseCommand { get; set; }
        public DialogActionCommand OkCommand { get; set; }
        /// <summary>
        /// Order being edited. It must be assigned before SelectGarconCommand runs; otherwise the
        /// selection is not written anywhere.
        /// </summary>
        public OrderVm Order { get; set; }

        #endregion

        #region Properties

        public GarconVm SelectedGarcon
        {
            get
            {
                return (GarconVm)GetValue(SelectedGarconProperty);
            }
            set { SetValue(SelectedGarconProperty, value); }
        }

        public ObservableCollection<GarconVm> Garcons
        {
            get
            {
                return _garcons;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Applies the chosen garcon only when Order, its Model and SelectedGarcon are all
        /// non-null. The two steps after that block run in every case.
        /// </summary>
        private void SelectGarcon()
        {
            if (Order != null && Order.Model != null && SelectedGarcon != null)
            {
                // A zero Id skips the invoice call, so only an order with a nonzero Id has the
                // change passed to FactureUpdateGarcon. The model's GarconId is set either way.
                if (Order.Model.Id != 0)
                {
                    Zennenex.POS.BusinessLogic.Console.Invoice.Invoice.FactureUpdateGarcon(Order.Model, SelectedGarcon.Id);

                }
                Order.Model.GarconId = SelectedGarcon.Id;
                // Refreshes the order view model using the list reached through
                // ConsoleWindowVm.Instance.SaloonPage.GarconPageVm rather than this instance's
                // Garcons. That page's list must already be loaded for the garcon to be found
                // there.
                Order.UpdateVmFromModelGarcon(ConsoleWindowVm.Instance.SaloonPage.GarconPageVm.Garcons.ToList());

            }


            // Reached even when nothing was applied, so the save button is enabled and OkCommand
            // runs in every case.
            ConsoleWindowVm.Instance.SetButtonSaveOrderState(true);
            OkCommand.Execute();

        }
        /// <summary>
        /// Loading happens only when the flag is true. With false the call does nothing, and
        /// Garcons keeps whatever it already holds.
        /// </summary>
        public void GetGarcons(bool isRunWorkerAsync)
        {
            if (isRunWorkerAsync)
            {
                BWLoadAllGarcons();
            }

        }
        /// <summary>
        /// Each call creates a new worker. If calls overlap, each completion clears and refills the
        /// same collection, so the list ends up with the result of whichever completion is
        /// dispatched last.
        /// </summary>
        private void BWLoadAllGarcons()
        {
            System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += BWLoadAllGarcons_DoWork;
            bw.RunWorkerCompleted += BWLoadAllGarcons_RunWorkerCompleted;


            // DoWork runs on a thread-pool thread. RunWorkerCompleted is raised on the
            // synchronization context captured here when one exists.
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Runs after DoWork has finished. It either leaves the collection as it is, or replaces
        /// its whole content with view models built from the fetched entities.
        /// </summary>
        private void BWLoadAllGarcons_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            List<Garcon> garcon;
            try
            {
                // If the fetch threw, the collection is left unchanged; the error was already
                // logged in DoWork.
                if (e.Error != null)
                    return;
                garcon = (List<Garcon>)e.Result;
                // Marshals the refill onto this object's dispatcher at Background priority. Invoke
                // returns only after the delegate has run.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (_garcons != null)
                    {
                        _garcons.Clear();
                    }

                    foreach (var _garcon in garcon)
                    {
                        _garcons.Add(new GarconVm(_garcon));
                    }
                }), DispatcherPriority.Background);
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                throw ex;
            }
        }

        /// <summary>
        /// Runs off the UI thread, so it only fetches data and stores it in e.Result. It must not
        /// touch _garcons or any other dependency object.
        /// </summary>
        private void BWLoadAllGarcons_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                List<Garcon> garcon = Zennenex.POS.BusinessLogic.Console.Saloon.Saloon.GetAllGarcons();
                e.Result = garcon;
            }
            catch (Exception ex)
            {
                // An exception thrown here reaches RunWorkerCompleted through e.Error, which it
                // checks before reading e.Result.
                Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                throw ex;
            }
        }



        #endregion

    }
}
