/*
 * Backs the WPF dialog that creates or edits a reservation. It loads ceremony types and saloon
 * tables, checks the entered fields, records deposit increases or refunds through WinForms payment
 * dialogs, and saves through the business reservation layer. Save runs ValidateForm, then
 * CreateUpdateMemberForReservation, then UpdateModelFromVm, and then Add or Edit. The
 * previousVersion snapshot built inside UpdateModelFromVm carries only this save's payment amounts
 * into Edit. After saving, it updates the order list in the console window's reservation selector,
 * notifies the customer monitor when one is active, and advances the order state machine held by
 * ConsoleWindowVm.Instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Windows;
using Zennenex.Infrastructure;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.Reservation;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.StateMachine;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.LORVIROComponents.Reservation;
using Zennenex.POS.LORVIROComponents.RecieptPaymentForm;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.SettingController.Business;
using Zennenex.POS.ViewModel;
using Zennenex.Utility;
using System.Windows.Forms;
using BusinessMember = Zennenex.POS.BusinessLogic.Console.Member.Member;
using BusinessReservation = Zennenex.POS.BusinessLogic.Console.Reservation.Reservation;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBoxButton = Zennenex.POS.Console.ViewModel.Tools.MessageBoxButton;
using MessageBoxImage = Zennenex.POS.Console.ViewModel.Tools.MessageBoxImage;
using Services = Zennenex.POS.SettingController.Business.Services;
using LogManager = Zennenex.Utility.LogManager;

namespace Zennenex.POS.Console.ViewModel.Reservation
{
    /// <summary>
    /// Derives from DependencyObject so Reservation and IsVisible can be dependency properties that
    /// the view binds to. Instance state such as Invoice and previousVersion must be in place
    /// before Save runs.
    /// </summary>
    public class ReservationEditorVM : DependencyObject, IDialogCloseRequested
    {
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        /// <summary>
        /// Listeners receive whatever result is passed in. A null value means the dialog closed
        /// without a true or false result.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }


        public bool IsEditingMode { get; set; }

        public ReservationVM Reservation
        {
            get { return (ReservationVM)GetValue(ReservationProperty); }
            set { SetValue(ReservationProperty, value); }
        }

        /// <summary>
        /// Snapshot rebuilt on every save by SetPreviousVersion and passed as the second argument
        /// to BusinessReservation.Edit. Its payment fields hold the amounts for this save only, not
        /// the running totals kept on the live model.
        /// </summary>
        private ReservationVM previousVersion;

        /// <summary>
        /// Starts from an empty entity, runs GetCopyOfType, then sets each model field explicitly.
        /// Every payment field is zeroed: EarnestMoney, CashPrice, BankPosPrice, BankPosId,
        /// CompanyCardId and CompanyCardPrice. This lets UpdateModelFromVm write into them only the
        /// deposit change and payments made in this save.
        /// </summary>
        private void SetPreviousVersion(ReservationVM previousReserver)
        {
            previousVersion = null;
            previousVersion = new ReservationVM(new POS.Model.Sales.EntityModels.Reservation());
            previousReserver.GetCopyOfType(previousReserver.GetType(), previousReserver, previousVersion);
            previousVersion.Model.Id = previousReserver.Model.Id;
            previousVersion.Model.UserId = previousReserver.Model.UserId;
            // A reservation that has never been stored has no CreatedOn, so the snapshot takes the
            // current time instead.
            previousVersion.Model.CreatedOn = previousReserver.Model.CreatedOn != null ? previousReserver.Model.CreatedOn.Value : DateTime.Now;
            previousVersion.Model.IsActive = previousReserver.Model.IsActive;
            previousVersion.Model.ReservationName = previousReserver.Model.ReservationName;
            previousVersion.Model.Tell = previousReserver.Model.Tell;
            previousVersion.Model.Mobile = previousReserver.Model.Mobile;
            previousVersion.Model.Address = previousReserver.Model.Address;
            previousVersion.Model.FromDate = previousReserver.Model.FromDate;
            // Stays zero unless a payment or refund dialog completes in UpdateModelFromVm.
            previousVersion.Model.EarnestMoney =0;
            previousVersion.Model.IsDone = previousReserver.Model.IsDone;
            previousVersion.Model.IsSaloon = previousReserver.Model.IsSaloon;
            previousVersion.Model.IsAlarmActive = previousReserver.Model.IsAlarmActive;
            previousVersion.Model.AlarmDate = previousReserver.Model.AlarmDate;
            previousVersion.Model.ExtraPercent = previousReserver.Model.ExtraPercent;
            previousVersion.Model.GuestCount = previousReserver.Model.GuestCount;
            previousVersion.Model.Description = previousReserver.Model.Description;
            previousVersion.Model.NationalCode = previousReserver.Model.NationalCode;
            previousVersion.Model.CeremonyTypeId = previousReserver.Model.CeremonyTypeId;
            previousVersion.Model.ToDate = previousReserver.Model.ToDate;
            previousVersion.Model.CashPrice = 0;
            previousVersion.Model.BankPosPrice = 0;
            previousVersion.Model.BankPosId = 0;
            previousVersion.Model.Discount = previousReserver.Model.Discount;
            previousVersion.Model.Service = previousReserver.Model.Service;
            previousVersion.Model.MemberId = previousReserver.Model.MemberId;
            previousVersion.Model.EarnestMoneyDate = previousReserver.Model.EarnestMoneyDate;
            previousVersion.Model.EarnestMoneyUserId = previousReserver.Model.EarnestMoneyUserId;
            previousVersion.Model.CompanyCardId = 0;
            previousVersion.Model.CompanyCardPrice = 0;
            // Each container is copied into a new entity with MenuId, Quantity and WareId, so the
            // snapshot does not share container objects with the live model. This runs before
            // UpdateModelFromVm replaces the containers with the invoice lines, so the snapshot
            // keeps the earlier items.
            foreach (var item in previousReserver.Model.ReservationContainers)
            {
                previousVersion.Model.ReservationContainers.Add(new POS.Model.Sales.EntityModels.ReservationContainer
                {
                    MenuId = item.MenuId,
                    Quantity = item.Quantity,
                    WareId = item.WareId
                });
            }

        }

        public DialogActionCommand CancelDialogCommand { get; set; }
        public DialogActionCommand OkDialogCommand { get; set; }

        /// <summary>
        /// When set, its service percent, discount and lines overwrite the reservation's at save. A
        /// new reservation's order is also built from it.
        /// </summary>
        public Facture Invoice { get; set; }

        private ObservableCollection<ReservationCeremonyTypeVM> _ceremonyTypes;

        public ObservableCollection<ReservationCeremonyTypeVM> CeremonyTypes
        {
            get { return _ceremonyTypes; }
        }

        /// <summary>
        /// Holds the drivers of saloon-type facture outputs; LoadReservationData fills it.
        /// </summary>
        private ObservableCollection<Driver> _tables;

        public ObservableCollection<Driver> Tables
        {
            get { return _tables; }
        }


        public AlwaysOnCommand SaveCommand { get; set; }
        public AlwaysOnCommand CancelCommand { get; set; }

        /// <summary>
        /// Collects every validation message for one ValidateForm run. It is reset at the start of
        /// each run and shown by Save when the form fails.
        /// </summary>
        private string errorMessage = "";

        /// <summary>
        /// Both lists start empty so the first LoadReservationData call fills them. Save and Cancel
        /// are wrapped in commands the view can bind to.
        /// </summary>
        public ReservationEditorVM()
        {
            OkDialogCommand = DialogActionCommand.CreateOkCommand(this);
            CancelDialogCommand = DialogActionCommand.CreateCancelCommand(this);
            _ceremonyTypes = new ObservableCollection<ReservationCeremonyTypeVM>();
            _tables = new ObservableCollection<Driver>();
            SaveCommand = new AlwaysOnCommand(Save);
            CancelCommand = new AlwaysOnCommand(Cancel);
        }


        /// <summary>
        /// Replaces the edited reservation with a blank one and preselects the first ceremony type
        /// and table when the lists have any. With empty lists those stay null, and ValidateForm
        /// rejects a null ceremony type, and a null table for saloon reservations.
        /// </summary>
        public void CreateNewReservation()
        {
            Reservation = new ReservationVM(new POS.Model.Sales.EntityModels.Reservation());
            if (CeremonyTypes.Count > 0)
            {
                this.Reservation.ReservationCeremonyType = CeremonyTypes.First();
            }
            if (Tables.Count > 0)
            {
                this.Reservation.Table = Tables.First();
            }
        }

        /// <summary>
        /// Moves the order state machine with Fail only when the reservation selector is hidden. In
        /// both cases the dialog closes with a cancel result.
        /// </summary>
        private void Cancel()
        {
            if (!ConsoleWindowVm.Instance.ReservationSelector.IsVisible)
            {
                ConsoleWindowVm.Instance.MoveNextOrderStateMachineForReservation(OrderCommand.Fail);
            }
            CancelDialogCommand.Execute();
        }

        private void Save()
        {
            try
            {
                if (ValidateForm())
                {
                    // Runs before the model is refreshed, so the MemberId it sets on the view
                    // model is already there when UpdateModelFromVm copies the view model into the
                    // model.
                    CreateUpdateMemberForReservation();

                    UpdateModelFromVm();
                    // An Id of 0 means the reservation has not been stored yet, so it is added and
                    // gets a new order. Otherwise it is edited in place.
                    if (Reservation.Model.Id == 0)
                    {
                        Reservation.Model.IsActive = true;
                        // The entity returned by Add replaces the model, so values filled in by
                        // the store, such as the Id, reach the view model through
                        // UpdateVMFromModel.
                        Reservation.Model = BusinessReservation.Add(Reservation.Model);
                        Reservation.UpdateVMFromModel();
                        var mode = ConsoleWindowVm.Instance.ConsoleMode;
                        // The new order is built from Invoice in the current console mode and
                        // linked to the saved reservation. It is then added to the selector's
                        // order list so the reservation shows there.
                        var order = OrderVm.CreateOrderVm(Invoice, mode,false);
                        order.Reservation = Reservation;
                        ConsoleWindowVm.Instance.ReservationSelector.Orders.Add(order);
                    }
                    else
                    {
                        // Edit receives the updated model and the snapshot whose payment fields
                        // hold only this save's changes.
                        BusinessReservation.Edit(Reservation.Model, previousVersion.Model);
                        // Finds the selector order whose reservation has the same Id and refreshes
                        // it with the saved model, so the list shows the edited values.
                        var currentFacture = ConsoleWindowVm.Instance.ReservationSelector.Orders.Where(f => f.Reservation.Model.Id == Reservation.Model.Id).FirstOrDefault();
                        currentFacture.Reservation.Model = Reservation.Model;
                        currentFacture.Reservation.UpdateVMFromModel();
                    }
                    IsVisible = false;
                    
                    // Outside Reservation console mode the monitor's current order is ended with
                    // true. In Reservation mode a new order is started on it instead.
                    if (Services.CurrentSettings.CustomerMonitorIsActive)
                    {
                        // The monitor is checked for null on both the EndOrder and StartOrder
                        // branches.
                        if (ConsoleWindowVm.Instance._frmCustomerMonitor != null && ConsoleWindowVm.Instance.ConsoleMode != ConsoleMode.Reservation)
                        {
                            ConsoleWindowVm.Instance._frmCustomerMonitor.EndOrder(true);
                        }
                        else if (ConsoleWindowVm.Instance._frmCustomerMonitor != null)
                        {
                            ConsoleWindowVm.Instance._frmCustomerMonitor.StartOrder();
                        }
                    }
                    // The dialog closes with an OK result before the state machine is moved with
                    // Success.
                    OkDialogCommand.Execute();
                    
                    ConsoleWindowVm.Instance.MoveNextOrderStateMachineForReservation(OrderCommand.Success);
                }
                else
                {
                    // Every failed rule appears in one dialog. Each message starts with a line
                    // break, so each failure sits on its own line.
                    DialogBoxHelper.ShowDialog<MessageBoxVm>(new MessageBoxVm("خطا",
                        new Exception(errorMessage), MessageBoxButton.OK, MessageBoxImage.Error));

                }

            }
            catch (Exception ex)
            {
                // The error is logged and then thrown again, so the caller still sees the failure.
                LogManager.Logger.SaveError(ex, this.GetType(), MethodBase.GetCurrentMethod());
                throw ex;
            }
        }


        //reserve status
        public void ChangeReserveStatusDone(ReservationVM reservation)
        {
            // Marks the reservation done and saves it with no snapshot, so no payment change goes
            // with this edit. It then removes the matching order from the selector list.
            reservation.Model.IsDone = true;
            BusinessReservation.Edit(reservation.Model, null);
            var currentFacture = ConsoleWindowVm.Instance.ReservationSelector.Orders.Where(f => f.Reservation.Model.Id == reservation.Model.Id).FirstOrDefault();
            ConsoleWindowVm.Instance.ReservationSelector.Orders.Remove(currentFacture);
        }

        /// <summary>
        /// Fills each list only while it is empty, so repeated calls do not load it again. A blank
        /// reservation is created only on the call that loads the ceremony types.
        /// </summary>
        public void LoadReservationData()
        {
            try
            {
                if (_ceremonyTypes == null)
                {
                    _ceremonyTypes = new ObservableCollection<ReservationCeremonyTypeVM>();
                }
                if (_tables == null)
                {
                    _tables = new ObservableCollection<Driver>();
                }
                if (_ceremonyTypes.Count == 0)
                {

                    var ceremonyTypes = POS.BusinessLogic.Console.Reservation.ReservationCermonyType.GetAll();
                    foreach (var ceremonyType in ceremonyTypes)
                    {
                        _ceremonyTypes.Add(new ReservationCeremonyTypeVM(ceremonyType));
                    }
                    CreateNewReservation();
                }

                if (_tables.Count == 0)
                {
                    // Flattens the drivers of every facture output whose category is Saloon into
                    // the table list.
                    foreach (var driverCategory in ConsoleWindowVm.Instance.FactureOutputs.Where(w => w.DriverCategoryTypeId == (int)FactureOutputType.Saloon).SelectMany(s => s.Drivers))
                    {
                        _tables.Add(driverCategory);
                    }
                }


            }
            catch (Exception error)
            {
                // Unlike Save, a failure here is logged and shown to the user but not thrown
                // again.
                LogManager.Logger.SaveError(error, this.GetType(), MethodBase.GetCurrentMethod());
                DialogBoxHelper.ShowDialog<MessageBoxVm>(new MessageBoxVm("خطا",
                    error, MessageBoxButton.OK, MessageBoxImage.Error));
            }
        }

        /// <summary>
        /// Checks every rule without stopping at the first failure, so all problems are reported
        /// together. Returns false if any rule failed.
        /// </summary>
        private bool ValidateForm()
        {
            errorMessage = "";
            var isFormValid = true;
            //بررسی تاریخ رزرو 
            if (Reservation.FromDate.Date < DateTime.Now.Date)
            {
                errorMessage += "\r\nتاریخ رزرو نمی تواند مربوط به گذشته باشد";
                isFormValid = false;
            }

            // Compares only the times of day. For example, a start at 20:00 and an end at 02:00
            // fails, because 02:00 is earlier than 20:00; equal times pass.
            if (Reservation.ToDate.TimeOfDay < Reservation.FromTime.TimeOfDay)
            {
                errorMessage += "\r\nساعت شروع رزرو نمی تواند بعد از ساعت پایان رزرو باشد";
                isFormValid = false;
            }
            if (Reservation.IsAlarmActive)
            {
                // With the alarm on, any alarm time in hour zero is rejected; for example, 00:30
                // fails and 01:00 passes.
                if (Reservation.AlarmTime.TimeOfDay.Hours == 0)
                {
                    errorMessage += "\r\nساعت آلارم نمیتواند صفر باشد";
                    isFormValid = false;
                }
            }


            // The deposit's text form must parse as an int.
            if (int.TryParse(Reservation.EarnestMoney.ToString(), out int result) == false)
            {
                errorMessage += "\r\nبیعانه به صورت صحیح وارد نشده است";
                isFormValid = false;
            }

            if (string.IsNullOrEmpty(Reservation.Name))
            {
                errorMessage += "\r\nنام رزرو کننده باید وارد شود";
                isFormValid = false;
            }

            // Tell is required. Because && binds tighter than ||, it fails when empty or when its
            // trimmed length is not 4, 5, 8 or 11; for example, a 7-character number fails.
            if (string.IsNullOrEmpty(Reservation.Tell) || Reservation.Tell.Trim().Length != 4 && Reservation.Tell.Trim().Length != 8
                && Reservation.Tell.Trim().Length != 5 && Reservation.Tell.Trim().Length != 11)
            {
                errorMessage += "\r\nشماره تلفن نامعتبر می‌باشد";
                isFormValid = false;

            }

            // Mobile is optional. When given, its trimmed form must be exactly 11 characters and
            // start with "09"; for example, "0912345678" fails on length.
            if (!string.IsNullOrEmpty(Reservation.Mobile) && (Reservation.Mobile.Trim().Length != 11 || !Reservation.Mobile.Trim().StartsWith ("09")))
            {
                errorMessage += "\r\nشماره موبایل نامعتبر می‌باشد";
                isFormValid = false;
            }
            if (Reservation.ReservationCeremonyType == null)
            {
                errorMessage += "\r\nنوع مراسم نمی تواند خالی باشد";
                isFormValid = false;
            }
            if (!string.IsNullOrEmpty(Reservation.NationalCode))
            {
                // National code is optional. When given, it must be exactly 10 characters after
                // trimming and parse as a long.
                if (Reservation.NationalCode.Trim().Length != 10 || !long.TryParse(Reservation.NationalCode, out long resultNationalCode))
                {
                    errorMessage += "\r\nکد ملی نامعتبر میباشد";
                    isFormValid = false;
                }
            }
            if (!string.IsNullOrEmpty(Reservation.ExtraPercent))
            {
                // The extra percent is optional. When given, it must parse as an int no greater
                // than 100, so "150" and "abc" both fail.
                if (!int.TryParse(Reservation.ExtraPercent, out int resultExtraPercent) || resultExtraPercent > 100)
                {
                    errorMessage += "\r\nحق سرویس رزرو نامعتبر میباشد";
                    isFormValid = false;
                }
            }
            // A zero deposit is allowed. Any deposit from 1 to 999 is rejected, and 1000 passes.
            if (!string.IsNullOrEmpty(Reservation.EarnestMoney.ToString())
                && Reservation.EarnestMoney != 0
                && Reservation.EarnestMoney < 1000)
            {
                errorMessage += "\r\nمبلغ بیعانه کمتر از 1000 ریال نمیتواند باشد";
                isFormValid = false;
            }
            if (!int.TryParse(Reservation.GuestCount.ToString(), out int resultGuestCount))
            {
                errorMessage += "\r\nتعداد میهمان نامعتبر میباشد";
                isFormValid = false;
            }
            // Saloon reservations must have a table chosen.
            if (Reservation.IsSaloon && this.Reservation.Table == null)
            {
                errorMessage += "\r\nلطفا میز را انتخاب نمایید";
                isFormValid = false;
            }
            //برای رزروهای سالن چک کردن که میز در شیفت کاری نباشد
            if (Reservation.IsSaloon && this.Reservation.Table != null)
            {
                // Both ends take FromDate's date, so the slot is checked as lying within that
                // single day. For example, FromDate on the 10th, FromTime 19:00 and a ToDate time
                // of 23:00 give the 10th from 19:00 to 23:00.
                var fromTime = new TimeSpan(Reservation.FromTime.Hour, Reservation.FromTime.Minute, Reservation.FromTime.Second);
                var toTime = new TimeSpan(Reservation.ToDate.Hour, Reservation.ToDate.Minute, Reservation.ToDate.Second);
                var fromDateTime = Reservation.FromDate.Date + fromTime;
                var toDateTime = Reservation.FromDate.Date + toTime;

                // The reservation's own Id goes with the table and times. A positive result is the
                // Id of the clashing reservation and is shown in the message.
                var duplicateReserveId = POS.BusinessLogic.Console.Reservation.Reservation.CheckReservationDateAndTable(fromDateTime, toDateTime,
                    Reservation.Table.Id, Reservation.Model.Id);
                if (duplicateReserveId > 0)
                {
                    errorMessage += "\r\n" + $"این تاریخ متعلق به رزرو به شماره {duplicateReserveId} می باشد.";
                    isFormValid = false;
                }
            }
            return isFormValid;
        }

        private void UpdateModelFromVm()
        {
            // Both values are read before the model is refreshed, so the stored deposit is still
            // the old one. The difference between the two drives which payment dialog, if any,
            // opens.
            var isEarnestMoneyChanged = !(Reservation.EarnestMoney == Reservation.Model.EarnestMoney);
            var previousReservationEarnestMoney = Reservation.Model.EarnestMoney;
            Reservation.UpdateModelFromVM(isEarnestMoneyChanged);
            // Built after the model refresh, with its payment fields zeroed for the dialogs below
            // to fill.
            SetPreviousVersion(Reservation);


            // A higher deposit opens the multi-part payment form for the increase. For example,
            // old 5000 and new 8000 give a total of 3000, prefilled as the bank amount.
            if (Reservation.EarnestMoney - previousReservationEarnestMoney > 0)
            {
                if (Reservation.Model.EarnestMoney > 0)
                {
                    if (isEarnestMoneyChanged)
                    {
                        var complexPayOffFrm = new ComplexPayOffFrm
                        {
                            TotalPrice = (Reservation.EarnestMoney - previousReservationEarnestMoney),
                            BankPrice = (Reservation.EarnestMoney - previousReservationEarnestMoney),
                        };
                        complexPayOffFrm.ShowDialog();

                        // Amounts are recorded only when the form returns OK. The model totals
                        // grow by each part, while the snapshot gets just this payment's parts.
                        if (complexPayOffFrm.DialogResult == DialogResult.OK)
                        {
                            if (complexPayOffFrm.selectedBankRow != null)
                            {
                                // Adds to any earlier bank amount. For example, 5000 already paid
                                // by bank plus 3000 now gives 8000 on the model, while the
                                // snapshot holds 3000.
                                Reservation.Model.BankPosPrice = Reservation.Model.BankPosPrice +
                                                                 complexPayOffFrm.BankPrice;//به دلیل غیر فعال کردن بانک برای دریافت بیعانه
                                Reservation.Model.BankPosId = complexPayOffFrm.selectedBankRow.Id;

                                previousVersion.Model.BankPosPrice = complexPayOffFrm.BankPrice;
                                previousVersion.Model.BankPosId = complexPayOffFrm.selectedBankRow.Id;

                            }
                            if (complexPayOffFrm.selectedCompanyCardRow != null)
                            {
                                Reservation.Model.CompanyCardId = complexPayOffFrm.selectedCompanyCardRow.Id;
                                Reservation.Model.CompanyCardPrice = Reservation.Model.CompanyCardPrice + complexPayOffFrm.CompanyCardPrice;

                                previousVersion.Model.CompanyCardId = complexPayOffFrm.selectedCompanyCardRow.Id;
                                previousVersion.Model.CompanyCardPrice = complexPayOffFrm.CompanyCardPrice;
                            };

                            // The cash part is always added, whichever bank or card rows were
                            // chosen. The snapshot's deposit becomes the form's total, so Edit
                            // sees only the increase.
                            Reservation.Model.CashPrice = Reservation.Model.CashPrice + complexPayOffFrm.CashPrice;
                            previousVersion.Model.CashPrice = complexPayOffFrm.CashPrice;
                            previousVersion.Model.EarnestMoney = complexPayOffFrm.TotalPrice;
                        }
                    
                    }
                }
            }
            else if (Reservation.EarnestMoney - previousReservationEarnestMoney < 0)
            {
                // A lower deposit opens a payment bill from the current user's account to the
                // reservation deposit account from settings. Both accounts are locked, and the
                // cash is prefilled with the absolute difference; for example, 8000 down to 5000
                // gives 3000.
                var addEditPaymentBillFrm = new AddEditPaymentBillFrm();

                addEditPaymentBillFrm.SetPayerAccount(Zennenex.Infrastructure.DependencyInjection.Controller.GetService<ISecurityService>().CurrentUser.AccountId.GetValueOrDefault());
                addEditPaymentBillFrm.SetRecieverAccount(Services.CurrentSettings
                    .ReservationEarnestMoneyAccountId);
                addEditPaymentBillFrm.CanSelectPayerAccount = false;
                addEditPaymentBillFrm.CanSelectRecieverAccount = false;
                addEditPaymentBillFrm.CashPrice = Math.Abs(Reservation.EarnestMoney - previousReservationEarnestMoney);

                addEditPaymentBillFrm.PaymentBillDescription =
                    $"بابت ابطال قرارداد رزرو شماره {Reservation.Model.Id}";
                // The form saves the bill itself, and IsReceiptBillSaved then shows whether that
                // happened.
                addEditPaymentBillFrm.SaveOnSaveButton = true;
                addEditPaymentBillFrm.ShowDialog();
                // If the refund bill is not saved, the stored deposit amount is kept and no refund
                // is recorded; menu items are still copied from the invoice.
                if (!addEditPaymentBillFrm.IsReceiptBillSaved)
                {
                    Reservation.Model.EarnestMoney = previousReservationEarnestMoney;
                }
                else
                {

                // The snapshot holds the negative change, for example -3000. The cash and
                // outgoing-check amounts from the form are taken off the model totals and stored
                // negated on the snapshot.
                previousVersion.Model.EarnestMoney = Reservation.EarnestMoney - previousReservationEarnestMoney;
                Reservation.Model.CashPrice = Reservation.Model.CashPrice - (int)addEditPaymentBillFrm.CashPrice;
                previousVersion.Model.CashPrice = -(int)addEditPaymentBillFrm.CashPrice;

                Reservation.Model.BankPosPrice = Reservation.Model.BankPosPrice -
                                                 (int)addEditPaymentBillFrm
                                                     ._outGoingChecksPrice; //به دلیل غیر فعال کردن بانک برای دریافت بیعانه
                previousVersion.Model.BankPosPrice = -(int)addEditPaymentBillFrm
                    ._outGoingChecksPrice;
                }
            }



            // With an invoice, its service percent, discount and lines replace the reservation's.
            // Each quantity is made non-negative, so -2 becomes 2, and null ids or quantities
            // become 0.
            if (Invoice != null)
            {

                Reservation.Model.Service = Invoice.ServiceTaxPercent;
                Reservation.Model.Discount = Invoice.DiscountPrice;
                Reservation.Model.ReservationContainers.Clear();
                foreach (var factureContainer in Invoice.FactureContainers)
                {
                    Reservation.Model.ReservationContainers.Add(new POS.Model.Sales.EntityModels.ReservationContainer
                    {
                        MenuId = factureContainer.MenuId.GetValueOrDefault(),
                        Quantity = factureContainer.Quantity < 0 ? -1 * factureContainer.Quantity.GetValueOrDefault() : factureContainer.Quantity.GetValueOrDefault(),
                        WareId = factureContainer.WareId.GetValueOrDefault(),
                    });
                }
            }
        }

        /// <summary>
        /// Skipped for saloon reservations and when no phone is given. Otherwise the first member
        /// found by the phone number is linked, or a new member is created from the form.
        /// </summary>
        private void CreateUpdateMemberForReservation()
        {
            if (string.IsNullOrEmpty(Reservation.Tell) || Reservation.IsSaloon)
            {
                return;
            }

            Model.Members.EntityModels.Member result = BusinessMember.SearchMembers(Reservation.Tell, false,
                    false, false, true, true,false, 0, 1)
                .FirstOrDefault();

            if (result == null)
            {
                string name = "";
                // Names of 30 characters or more are cut to the first 30, so a 35-character name
                // keeps 30. A null name gives a null member name, because the null length fails
                // the comparison.
                if (Reservation.Name?.Length >= 30)
                    name = Reservation.Name?.Substring(0, 30);
                else
                {
                    name = Reservation.Name;
                }
                // A new member gets the form's phone, mobile, address and name, with fixed values
                // for the other fields.
                result = new Model.Members.EntityModels.Member
                {
                    IsActive = true,
                    IsPresentMember = false,
                    Address = Reservation.Address,
                    JoinDate = DateTime.Now,
                    DefaultDiscountPercent = 0,
                    DefaultDeliveryPaymentPrice = 0,
                    DefaultDriverSharePrice = 0,
                    MemberKindId = 1,
                    Mobile = Reservation.Mobile,
                    Name = name,
                    Tell = Reservation.Tell,
                    DefaultMenuId = 1,
                    RegionId = 1
                };

                // The Id read afterwards comes from the same object passed to AddMember. It is
                // used to add the phone and address records and then to link the reservation.
                BusinessMember.AddMember(result);
                BusinessMember.AddToMemberPhonesAndMemberAddress(result.Id);
            }
            // Set whether the member was found or just created.
            Reservation.MemberId = result.Id;
        }

        /// <summary>
        /// Bindable visibility of the editor. Save sets it to false after a successful save.
        /// </summary>
        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }


        // Using a DependencyProperty as the backing store for Reservation.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ReservationProperty =
            DependencyProperty.Register("Reservation", typeof(ReservationVM), typeof(ReservationEditorVM),
                new PropertyMetadata(null, (d, e) =>
                {
                }));


        /// <summary>
        /// The editor starts hidden until something sets this to true.
        /// </summary>
        public static readonly DependencyProperty
            IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(ReservationEditorVM),
                new PropertyMetadata(false));


    }
}
