/*
 * Builds one action view-model per stored console action and binds each action kind to its execute
 * handler, a can-execute predicate and, for Save and PayOff only, a validation handler. The
 * view-models live in a dictionary keyed by kind. Default action sequences are built over that
 * same dictionary, so actions must be loaded before default actions. The handlers work on the
 * passed OrderPageVm and on the shared ConsoleWindowVm.Instance state. The main path is
 * Save/PayOff: validation, permission checks, member capture, pay-off processing, create or edit,
 * bookkeeping, prints, monitor reset and an external mission call. Changes to actions and default
 * actions are written back through the business-layer ConsoleAction calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.Infrastructure.Enums;
using Zennenex.Infrastructure.Helpers;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.BusinessLogic.Console.Member;
using Zennenex.POS.BusinessLogic.Console.Saloon;
using Zennenex.POS.BusinessLogic.Console.TempOrder;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.PayOff;
using Zennenex.POS.Console.ViewModel.Reservation;
using Zennenex.POS.Console.ViewModel.Saloon;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Console.ViewModel.Validations.Validator;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Discount.Enums;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Sales.Enums;
using Zennenex.POS.PrintController;
using Zennenex.POS.LORVIROComponents.Member;
using Zennenex.POS.LORVIROComponents.RecieptPaymentForm;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.POS.Console.ViewModel.Delivery;
using Zennenex.Utility;
using Zennenex.Utility.LogManager;
using Zennenex.POS.Console.ViewModel.Pager;
using Zennenex.POS.Console.ViewModel.StateMachine;
using ServiceType = Zennenex.POS.Model.Sales.Enums.ServiceType;
using DiscountSourceType = Zennenex.POS.Model.Discount.Enums.DiscountSourceType;



namespace Zennenex.POS.Console.ViewModel.ConsoleActionPanel
{
    /// <summary>
    /// Holds the action view-models and default action sequences for the console. Constructing it
    /// reads both from the business layer, so a new instance reflects the stored settings at that
    /// moment plus any later AddDefaultActionById calls.
    /// </summary>
    public class ActionManager
    {
        #region Members
        /// <summary>
        /// Default action sequences, each constructed with the shared Actions dictionary.
        /// InitializeDefaultAction replaces the whole list and AddDefaultActionById appends to it.
        /// </summary>
        public List<DefaultActionVm> _defaultActions;
        /// <summary>
        /// Keyed by ConsoleActionKind and filled with Dictionary.Add. Each kind can appear only
        /// once, and a second stored action that maps to the same kind makes Add throw
        /// ArgumentException.
        /// </summary>
        private readonly Dictionary<ConsoleActionKind, BaseActionVm> _actions = new Dictionary<ConsoleActionKind, BaseActionVm>();
        #endregion
        #region Property
        /// <summary>
        /// Returns the dictionary instance itself, not a copy. Entries that callers add or remove
        /// are therefore seen by the default actions and by every filter method below.
        /// </summary>
        public Dictionary<ConsoleActionKind, BaseActionVm> Actions => _actions;
        #endregion
        #region Constructor
        public ActionManager()
        {
            // Order matters here. Default actions are constructed with Actions, which stays empty
            // until InitializeActions has run.
            InitializeActions();
            InitializeDefaultAction();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Rebuilds _defaultActions from every stored default action, wrapping each in a
        /// DefaultActionVm that receives the shared Actions dictionary. When nothing is stored the
        /// result is an empty list, not null.
        /// </summary>
        private void InitializeDefaultAction()
        {
            _defaultActions = new List<DefaultActionVm>();

            var defaultActions = BusinessLogic.Console.ConsoleActionPanel.ConsoleAction.GetAllConsoleDefaultAction();

            foreach (var consoleDefaultAction in defaultActions)
            {
                var action = new DefaultActionVm(consoleDefaultAction, Actions);

                _defaultActions.Add(action);
            }
        }

        private void GetDefaultAction()
        {
            _defaultActions = new List<DefaultActionVm>();

            var defaultActions = BusinessLogic.Console.ConsoleActionPanel.ConsoleAction.GetAllConsoleDefaultAction();

            foreach (var consoleDefaultAction in defaultActions)
            {
                var action = new DefaultActionVm(consoleDefaultAction, Actions);

                _defaultActions.Add(action);
            }
        }

        /// <summary> Initializes the "Actions".</summary>
        public void InitializeActions()
        {
            // Runs once for each stored action. A second call on the same instance re-adds the
            // same kinds, and Dictionary.Add then throws.
            foreach (var action in BusinessLogic.Console.ConsoleActionPanel.ConsoleAction.GetAllActions())
            {
                // The stored ActionID is cast straight to the enum, so stored ids must line up
                // with ConsoleActionKind values. An id with no named member still becomes a kind,
                // falls to the default case in SetCommandWithConsoleActionKind and ends up with no
                // command bound.
                var actionKind = (ConsoleActionKind)action.ActionID;
                
                BaseActionVm actionVm;
                // Only Save and PayOff are built as ValidatableActionVm. This matches the
                // three-argument SetCommand calls for them, which pass a validation handler. Every
                // other kind uses the two-argument form.
                if (actionKind == ConsoleActionKind.Save || actionKind == ConsoleActionKind.PayOff)
                {
                    actionVm = new ValidatableActionVm(actionKind, action.IsAsk);
                }
                else
                {
                    actionVm = new ActionVm(actionKind, action.IsAsk);
                }
                actionVm.ActionId = action.ActionID;
                actionVm.ActionName = action.Name;
                actionVm.IsShow = action.IsShow;
                actionVm.Message = action.Message;
                actionVm.ActionIndex = action.ActionIndex;
                actionVm.ActionPriority = action.ActionPriority;
                // The enabled state comes from priority alone. A priority of 1 enables the action;
                // for example, a priority of 2 or 0 leaves IsEnable false.
                actionVm.IsEnable = action.ActionPriority == 1;

                // Binds the delegates that match the kind. The same object comes back, so the
                // reassignment does not change which instance is stored.
                actionVm = SetCommandWithConsoleActionKind(actionVm, actionKind);
                Actions.Add(actionKind, actionVm);
            }
        }

        /// <summary>
        /// Update the All Actions From Screen.
        /// </summary>
        public void UpdateConsoleAction(IEnumerable<BaseActionVm> actions)
        {
            // Maps each screen action back to a ConsoleAction record using the same fields
            // InitializeActions reads. IsEnable is not stored; it is recomputed from
            // ActionPriority on the next load. An empty input still leads to an UpdateActions call
            // with an empty list.
            var consoleActions = new List<ConsoleAction>();

            foreach (var baseActionVm in actions)
            {
                var obj =new ConsoleAction
                {
                    ActionID = baseActionVm.ActionId,
                    Name = baseActionVm.ActionName,
                    IsShow = baseActionVm.IsShow,
                    IsAsk = baseActionVm.IsAsk,
                    ActionPriority = baseActionVm.ActionPriority,
                    Message = baseActionVm.Message,
                    ActionIndex = baseActionVm.ActionIndex,
                };
                consoleActions.Add(obj);
            }
            // All rows are passed in one call after the loop, so an exception while mapping means
            // this method writes nothing.
            BusinessLogic.Console.ConsoleActionPanel.ConsoleAction.UpdateActions(consoleActions);
        }

        public void EditConsoleActionStep(DefaultActionVm defaultActionVm)
        {
            // The header is saved first and its steps are rewritten afterwards. For an edit, the
            // DefaultActionID the steps carry is the id already held by the view-model.
            var modelConsoleDefaultActions = ConvertDefaultActionVmToConsoleDefaultAction(defaultActionVm);
            
            BusinessLogic.Console.ConsoleActionPanel.ConsoleAction.EditDefaultAction(modelConsoleDefaultActions);

            
            // Each step stores its action id, its position Index and the action's current IsAsk
            // flag. The list is rebuilt in full from the view-model, not compared with the stored
            // steps.
            var consoleDefaultActionStep = new List<ConsoleDefaultActionStep>();
            foreach (var defaultActionStepVm in defaultActionVm.DefaultActionStep)
            {
                var consoleItemdefaultActionStep = new ConsoleDefaultActionStep()
                {
                    ActionID = defaultActionStepVm.Action.ActionId,
                    DefaultActionID = modelConsoleDefaultActions.DefaultActionID,
                    ActionIndex = defaultActionStepVm.Index,
                    IsAsk = defaultActionStepVm.Action.IsAsk
                };

                consoleDefaultActionStep.Add(consoleItemdefaultActionStep);
            }

            // The header id is passed separately from the list, so the call still names the
            // default action when DefaultActionStep is empty.
            BusinessLogic.Console.ConsoleActionPanel.ConsoleAction.EditActionsteps(consoleDefaultActionStep, modelConsoleDefaultActions.DefaultActionID);
        }

        public void NewConsoleActionStep(DefaultActionVm defaultActionVm)
        {
            // Follows the same sequence as the edit path but adds the records instead of editing
            // them. The steps read DefaultActionID from the model after AddDefaultAction returns.
            // Whatever id the model holds at that point is what both the steps and the view-model
            // carry.
            var modelConsoleDefaultActions = ConvertDefaultActionVmToConsoleDefaultAction(defaultActionVm);

            BusinessLogic.Console.ConsoleActionPanel.ConsoleAction.AddDefaultAction(modelConsoleDefaultActions);

            
            var consoleDefaultActionStep = new List<ConsoleDefaultActionStep>();
            foreach (var defaultActionStepVm in defaultActionVm.DefaultActionStep)
            {
                var consoleItemdefaultActionStep = new ConsoleDefaultActionStep()
                {
                    ActionID = defaultActionStepVm.Action.ActionId,
                    DefaultActionID = modelConsoleDefaultActions.DefaultActionID,
                    ActionIndex = defaultActionStepVm.Index,
                    IsAsk = defaultActionStepVm.Action.IsAsk
                };

                consoleDefaultActionStep.Add(consoleItemdefaultActionStep);
            }

            BusinessLogic.Console.ConsoleActionPanel.ConsoleAction.AddActionsteps(consoleDefaultActionStep);
            // Copying the id back lets a later EditConsoleActionStep on this view-model target the
            // row that was just added.
            defaultActionVm.DefaultActionId = modelConsoleDefaultActions.DefaultActionID;
        }
        public void AddDefaultActionById(int defaultActionById)
        {
            // Loads one stored default action and appends its view-model. There is no check for an
            // entry already in the list, so two calls with one id give two entries.
            var defaultAction = BusinessLogic.Console.ConsoleActionPanel.ConsoleAction.GetDefaultActionByID(defaultActionById);
            var defaultActionVm = new DefaultActionVm(defaultAction, Actions);

            _defaultActions.Add(defaultActionVm);
        }

        private ConsoleDefaultAction ConvertDefaultActionVmToConsoleDefaultAction(DefaultActionVm defaultActionVm)
        {
            // ServiceType is stored as its integer value in the ConsoleMode column. The steps are
            // not part of this record; the callers save them separately.
            return new ConsoleDefaultAction
            {
                DefaultActionID = defaultActionVm.DefaultActionId,
                DefaultActionTitle = defaultActionVm.DefaultActionTitle,
                ConsoleMode = (int)defaultActionVm.ServiceType,
                IsAsk = defaultActionVm.IsAsk
            };
        }

        private bool canCancelOrder(OrderPageVm orderpage)
        {
            return true;
        }

        private bool canSaveTemporary(OrderPageVm orderpage)
        {
            return true;
        }

        private void CancelOrderCommand(OrderPageVm orderpage)
        {
            // Reservation editing is turned off first. The order state machine then gets Cancel
            // and the header kind is refreshed from the new state.
            ConsoleWindowVm.Instance.ReservationEditor.IsEditingMode = false;
            ConsoleWindowVm.Instance.MoveNextOrderStateMachine(Zennenex.POS.Console.ViewModel.StateMachine.OrderCommand.Cancel);
            ConsoleWindowVm.Instance.SetConsoleHeaderKind();
            // Only FastFood mode clears the pager and replaces the current order with an empty one
            // for that mode. In other modes CurrentOrder stays as it is here.
            if (ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.FastFood)
            {
                if (ConsoleWindowVm.Instance.Pager != null)
                    ConsoleWindowVm.Instance.Pager.SelectedPager = null;
                orderpage.CurrentOrder = OrderVm.CreateEmptyOrderVm(ConsoleWindowVm.Instance.ConsoleMode);
            }
            // Resets the customer monitor only when the monitor setting is on and its form exists.
            GoToDefaultCustomerMonitor();
        }

        private void SaveTemporaryCommand(OrderPageVm orderpage)
        {
            // Temporary-order validation runs before conversion and storage.
            orderpage.CurrentOrder.TempModelValidations();
            // The false argument is isFromPayOffCommand, which the pay-off path passes as true. A
            // temporary save never goes through pay-off.
            var model = orderpage.CurrentOrder.ConvertOrderVmToFacture(orderpage.CurrentOrder, false);
            var tempOrder = orderpage.CurrentOrder.ConvertOrderToTempOrder(model, orderpage.CurrentOrder.FullName);
            // A new temporary order is added and increments the counter for its service kind. An
            // edited one is updated in place and leaves the counters alone, because the counter
            // was already raised when it was first added. Service kinds other than Delivery and
            // Saloon are stored without touching either counter.
            if (!orderpage.CurrentOrder.IsEditTempOrder)
            {
                BusinessLogic.Console.TempOrder.TempOrder.Add(tempOrder);
                if (tempOrder.ServiceKind == ServiceType.Delivery)
                {
                    ConsoleWindowVm.Instance.TempOrder.CountDeliveryTemporaryOrders++;
                }
                else if (tempOrder.ServiceKind == ServiceType.Saloon)
                {
                    ConsoleWindowVm.Instance.TempOrder.CountSaloonAndFastfoodTemporaryOrders++;
                }
            }
            else
            {
                BusinessLogic.Console.TempOrder.TempOrder.Edit(tempOrder);
            }

            // The save-temporary dialog is closed through its cancel command. FastFood mode then
            // clears the pager selection, as the cancel path does.
            ConsoleWindowVm.Instance.OrderPage.SaveTemporaryOrderVm.CancelDialogCommand.Execute();
            if (ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.FastFood)
            {
                ConsoleWindowVm.Instance.Pager.SelectedPager = null;
            }
            GoToDefaultCustomerMonitor();
        }

        private void OpenCashBoxCommand(OrderPageVm orderpage)
        {
            // Opens the cash box for the current order's service kind. A null ServiceKind becomes
            // the enum's default value through GetValueOrDefault before the cast to int.
            Invoice.Cashbox.OpenCashBox((int)orderpage.CurrentOrder.Model.ServiceKind.GetValueOrDefault());
        }

        private void ReceiptCommand(OrderPageVm orderpage)
        {
            // The receiver is fixed to the logged-in user's account and the selection is locked,
            // so the form cannot pick another receiver.
            var reciptFrm = new AddEditRecieptBillFrm();
            reciptFrm.SetRecieverAccount(CurrentSettings.CurrentUser.AccountId);
            reciptFrm.CanSelectRecieverAccount = false;
            reciptFrm.ShowDialog();
        }

        private void PaymentCommand(OrderPageVm orderpage)
        {
            // Mirrors ReceiptCommand for payments: the payer is fixed to the logged-in user's
            // account and cannot be changed in the form.
            var paymentFrm = new AddEditPaymentBillFrm();
            paymentFrm.SetPayerAccount(CurrentSettings.CurrentUser.AccountId);
            paymentFrm.CanSelectPayerAccount = false;
            paymentFrm.ShowDialog();
        }

        private static bool CanOpenCashBox(OrderPageVm orderpage)
        {
            return true;
        }

        private void EditingInvoice(OrderPageVm orderpage, ref Facture logiicoFactureModel, bool isFromPayOffCommand = false)
        {
            // Saves changes to an existing invoice. Discount-card data is cleared before
            // conversion, so any fields RemoveDiscountInfo resets on the current model are already
            // reset when ConvertOrderVmToFacture is called.
            RemoveDiscountInfo(orderpage.CurrentOrder.Model);
            var factureModel = orderpage.CurrentOrder.ConvertOrderVmToFacture(orderpage.CurrentOrder, isFromPayOffCommand);
            // The pre-edit Facture is taken from whichever list or page the order was opened from.
            // EditWithContainers below receives it next to the edited model.
            var lastFactureModel = GetLastModelForSaveEditedHistory();

            // Outside Saloon mode this stays false and is passed unchanged to EditWithContainers.
            bool isReturnInvoiceIntoTable = false;

            
            if (ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.Saloon)
            {
                isReturnInvoiceIntoTable = true;
                // A table change counts only when both output ids are above 1 and they differ. For
                // example, 5 to 7 is a change, while 1 to 7 and 5 to 5 are not.
                var isChangedTable = lastFactureModel?.FactureOutputId > 1 && factureModel?.FactureOutputId > 1 &&
                                     lastFactureModel?.FactureOutputId != factureModel?.FactureOutputId;

                // The old table's id is used first, with the new one as fallback. If both are
                // null, findId.Value throws InvalidOperationException before any write.
                var findId = lastFactureModel?.FactureOutputId ?? factureModel?.FactureOutputId;

                var invoice = Invoice.GetInvoiceOnTable(findId.Value);

                // A paid-off invoice may not move to another table. The exception stops the edit
                // before anything is written.
                if (factureModel != null && lastFactureModel != null
                 && lastFactureModel.IsPaidOff == true && isChangedTable)
                    throw new Exception("امکان تعویض میز برای سفارش های تسویه شده وجود ندارد");

                // This runs only when no invoice is found on the table. The operator is asked only
                // for an unpaid, non-debit order dated less than 8 hours ago. For example, such an
                // order from 9 hours ago is kept off the table without a prompt.
                if (invoice == null)
                {
                    if (factureModel != null && (DateTime.Now - factureModel.Date.Value).TotalHours < 8
                        && factureModel.IsDebit == false && factureModel.IsPaidOff == false)
                    {
                        var dialogAnswer = DialogBoxHelper.ShowDialog<MessageBoxVm>(
                            new MessageBoxVm(
                                "هشدار",
                                new Exception("آیا مایل به بازگشت سفارش بر روی میز هستید؟"),
                                messageBoxButton: MessageBoxButton.YesNo,
                                image: MessageBoxImage.Information)
                        );
                        // A closed dialog (null) is treated the same as No.
                        isReturnInvoiceIntoTable = dialogAnswer != null && dialogAnswer.Value;
                    }
                    else
                    {
                        isReturnInvoiceIntoTable = false;
                    }
                }

                // This is a static member of SaloonPageVm, so the value is shared by every saloon
                // page and stays until the next saloon edit sets it.
                SaloonPageVm.ReturnInvoiceIntoTable = isReturnInvoiceIntoTable;

                if (!isReturnInvoiceIntoTable)
                {
                    // When the invoice does not return to a table, its id is excluded from being
                    // added to one by the saloon page.
                    SaloonPageVm.ExcludeOrderFromAddingToTable(factureModel.Id);
                }
            }

            // Writes the edited model together with the previous one, the acting user id and the
            // return-to-table decision.
            BusinessLogic.Console.Invoice.Invoice.EditWithContainers(factureModel, lastFactureModel, CurrentSettings.CurrentUser.UserId, isReturnInvoiceIntoTable);

            // The model in use before the edit leaves through the ref parameter before it is
            // replaced. SaveAndPayOffInvoice later stamps it with the saved id and output id and
            // passes it to sendToLogiico.
            logiicoFactureModel = orderpage.CurrentOrder.Model;

            orderpage.CurrentOrder.Model = factureModel;

            // The kitchen is notified only when the output id actually changed and the new id is
            // neither 1 nor 10000. Unlike the check above, this one does not require both ids to
            // be above 1. For example, moving from 1 to 7 notifies the kitchen, while moving from
            // 7 to 1 does not.
            if (CurrentSettings.NotifyKitchenOnChangedTable && ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.Saloon)
            {
                var isChangedTable = factureModel?.FactureOutputId != lastFactureModel?.FactureOutputId;
                if (isChangedTable && factureModel?.FactureOutputId != 1 && factureModel?.FactureOutputId != 10000)
                {
                    // A null model gives 0 as the id for the print controller.
                    new PrintController.PrintController(factureModel?.Id ?? 0).NotifyKitchenOnChangedTable(false);
                }
            }

            // Kitchen monitor data is refreshed for the edited invoice id only after the write has
            // finished.
            BusinessLogic.Console.Invoice.Invoice.KitchenMonitor.UpdateKitchenMonitorData(factureModel.Id);
        }

        private void RemoveDiscountInfo(Facture model)
        {
            // Acts only when the source order used a discount card and a model is passed. The
            // operator is warned, the card usage for the model's id is removed, and the source
            // type, price and percent are cleared so the card has to be applied again. In every
            // other case nothing changes.
            var sourceOrder = ConsoleWindowVm.Instance.GetSourceOrder();

            if (sourceOrder != null && sourceOrder.Model != null && sourceOrder.Model.DiscountSourceTypeId == DiscountSourceType.DiscountCard
                && model != null)
            {
                DialogBoxHelper.ShowDialog<MessageBoxVm>(
                    new MessageBoxVm(
                        "هشدار",
                        new Exception("برای این فاکتور از کارت تخفیف استفاده شده است\r\nاطلاعات کارت تخفیف استفاده شده پاک شده و باید مجددا کارت تخفیف مورد نظر استفاده شود"),
                        messageBoxButton: MessageBoxButton.OK,
                        image: MessageBoxImage.Information)
                );

                Invoice.RemoveDiscountCardUsage(model.Id);

                model.DiscountSourceTypeId = null;
                model.DiscountPrice = 0;
                model.DiscountPercent = 0;
            }
        }

        private Facture GetLastModelForSaveEditedHistory()
        {
            // Returns the Facture that the edit started from. When a header kind is set, it comes
            // from the debtor, all-factures or temporary list; otherwise it comes from the
            // selected order of the current console mode. Any other header kind or mode returns
            // null. The selections are read without null checks, so the matching page must have a
            // selected item.
            Facture factureModel = null;
            if (ConsoleWindowVm.Instance.ConsoleHeaderKind != null)
            {
                switch (ConsoleWindowVm.Instance.ConsoleHeaderKind)
                {
                    case ConsoleHeaderKind.UnpaidOrdersHistory:
                        factureModel = ConsoleWindowVm.Instance.DebtorMembersPage.SelectedDebtorMember.SelectedDebtorMemberInvoice.Order.Model;
                        break;
                    case ConsoleHeaderKind.AllFactures:
                        // For AllFactures the page's SelectedItem is used directly, while the
                        // other branches go through an order view-model's Model.
                        factureModel = ConsoleWindowVm.Instance.ViewFacturesPage.SelectedItem;
                        break;
                    case ConsoleHeaderKind.TemporaryOrders:
                        factureModel = ConsoleWindowVm.Instance.TempOrder.SelectedTempOrder.Model;
                        break;
                }
            }
            else
            {
                switch (ConsoleWindowVm.Instance.ConsoleMode)
                {
                    case ConsoleMode.FastFood:
                        factureModel = ConsoleWindowVm.Instance.ViewFacturesPage.SelectedOrder.Model;
                        break;
                    case ConsoleMode.Saloon:
                        factureModel = ConsoleWindowVm.Instance.SaloonPage.SelectedTable.SelectedOrder.Model;
                        break;
                    case ConsoleMode.Delivery:
                        factureModel = ConsoleWindowVm.Instance.DeliveryPage.SelectedOrder.Model;
                        break;
                    default:
                        break;
                }
            }

            return factureModel;
        }

        private void SavedOrEdited(OrderPageVm orderpage)
        {
            // Bookkeeping after a save, shared by the create and edit paths. It must run after the
            // save, because Model has just been replaced by the saved Facture and its Id becomes
            // the invoice number.
            orderpage.CurrentOrder.InvoiceNumber = orderpage.CurrentOrder.Model.Id;
            
            if (ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.Saloon)
            {
                // Looks the table up again by id in the live saloon list, so CurrentOrder points
                // to that table instance. If no table has the id, Table becomes null and the time
                // update below is skipped.
                IList<TableVm> tables = new List<TableVm>(
                    ConsoleWindowVm.Instance.SaloonPage.Saloons.SelectMany(
                        t => t.Tables.ToList()));
                orderpage.CurrentOrder.Table = tables.FirstOrDefault(a => a.Id == orderpage.CurrentOrder.Table.Id);
                // Entry time and current time are set only for a new, unpaid order. Edited orders
                // keep the table's original entry time.
                if (
                    orderpage.CurrentOrder.Model.IsPaidOff == false &&
                    !orderpage.CurrentOrder.IsEdit && orderpage.CurrentOrder.Table != null
                  )
                {
                    // Uses the server's date rather than DateTime.Now, and writes the same value
                    // to both fields.
                    var today = Invoice.GetServerDate();
                    orderpage.CurrentOrder.Table.EntryTime = today;
                    orderpage.CurrentOrder.Table.CurrentDate = today;
                }
            }

            // Saving a temporary order as an invoice deletes the temporary record. It also
            // reverses the counter increment that SaveTemporaryCommand made for the same service
            // kinds.
            if (orderpage.CurrentOrder.IsTempOrder)
            {
                BusinessLogic.Console.TempOrder.TempOrder.Delete(orderpage.CurrentOrder.TempModel.Id);

                if (orderpage.CurrentOrder.TempModel.ServiceKind == ServiceType.Delivery)
                {
                    ConsoleWindowVm.Instance.TempOrder.CountDeliveryTemporaryOrders--;
                }
                else if (orderpage.CurrentOrder.TempModel.ServiceKind == ServiceType.Saloon)
                {
                    ConsoleWindowVm.Instance.TempOrder.CountSaloonAndFastfoodTemporaryOrders--;
                }
            }

            // Only a reservation whose stored model has an id above 0 is marked done.
            if (orderpage.CurrentOrder.Reservation?.Model != null && orderpage.CurrentOrder.Reservation.Model.Id > 0)
            {
                ConsoleWindowVm.Instance.ReservationEditor.ChangeReserveStatusDone(orderpage.CurrentOrder.Reservation);
            }
        }

        private bool IsShowPayOffService
        {
            get
            {

                // Decides whether the pay-off dialog appears on a plain save. ShowPayOffService0
                // covers Saloon and FastFood, and ShowPayOffService2 covers Delivery. For example,
                // with only ShowPayOffService0 set, Delivery mode gives false.
                return (CurrentSettings.ShowPayOffService0 &&
                         (ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.Saloon ||
                          ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.FastFood)) ||
                       (CurrentSettings.ShowPayOffService2 &&
                        ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.Delivery);
            }
        }

        private void SetTableFree(OrderPageVm orderpage)
        {
            var table = (new List<TableVm>(ConsoleWindowVm.Instance.SaloonPage.Saloons.SelectMany(
                         t => t.Tables.ToList()))).First(a => a.Id == orderpage.CurrentOrder.Table.Id);

            OrderVm deleteOrder=
            table.Orders.FirstOrDefault(a=>a.InvoiceNumber==orderpage.CurrentOrder.InvoiceNumber);

             if(deleteOrder!=null)
             {
                 table.Orders.Remove(deleteOrder);
             }
        }

        private void GoToDefaultCustomerMonitor()
        {
            // Does nothing unless the customer monitor setting is active and the monitor form
            // exists; otherwise it ends the monitor's current order.
            if (!CurrentSettings.CustomerMonitorIsActive)
                return;
            if (ConsoleWindowVm.Instance._frmCustomerMonitor != null)
                ConsoleWindowVm.Instance._frmCustomerMonitor.EndOrder(true);
        }
        #endregion
        #region Actions

        public void SaveInvoiceCommand(OrderPageVm orderpage)
        {

            // Execute handler for Save. The same pipeline serves PayOff with the flag set to true.
            SaveAndPayOffInvoice(orderpage, false);
        }

        public void ValidationSaveInvoiceCommand(OrderPageVm orderpage)
        {
            // Registered as the validation delegate for Save; PayOff uses the same shared check.
            ValidationsSaveAndPayoffInvoice(orderpage);
        }

        private static void ValidationsSaveAndPayoffInvoice(OrderPageVm orderpage)
        {
            // When Validator.Validate returns true, the method returns without changes. Otherwise
            // the save button state is set to true and the inner action state machine moves to its
            // fail state.
            if (Validator.Validate(orderpage.CurrentOrder))
                return;
            ConsoleWindowVm.Instance.SetButtonSaveOrderState(true);
            ConsoleWindowVm.Instance.MoveNextInnerActionStateMachineToFailState();

        }

        private void SaveAndPayOffInvoice(OrderPageVm orderpage, bool isFromPayOffCommand)
        {
            try
            {
                // Core pipeline for Save and PayOff. Any exception is logged and rethrown, and
                // steps already completed before the throw are not undone here.
                ConsoleWindowVm.Instance.ReservationEditor.IsEditingMode = false;
                // For a packing order the delivery price is forced to 0 and totals are recomputed
                // before any check. The pay-off step later sees the total without delivery.
                if (orderpage.CurrentOrder.OrderDetails.PackingService)
                {
                    orderpage.CurrentOrder.OrderDetails.DeliveryPrice.Value = 0;
                     orderpage.CurrentOrder.UpdateModelFromVm();
                    
                   ConsoleWindowVm.Instance.OrderPage.CurrentOrder.OrderDetails.UpdateTotalPayment();
                }
                // Filled by whichever branch runs below with the model from before the save. It is
                // stamped and sent out at the end.
                Facture lastModelForSaveEditedHistory = null;

                // Permission and consistency checks run in this order, before anything is written.
                // Edit permission is checked only for real edits, not for temporary orders being
                // finalised.
                orderpage.CurrentOrder.CanSaveInvoicePermission();

                if (!orderpage.CurrentOrder.IsTempOrder && orderpage.CurrentOrder.IsEdit)
                {
                    orderpage.CurrentOrder.CanEditInvoicePermission();
                }
                orderpage.CurrentOrder.CheckSettings();

                orderpage.CurrentOrder.CanReduceAmount();

                // Present-member capture is skipped for PayOff. SavePresentMember may show a
                // dialog and throws when saving is forced and the operator skips it, which aborts
                // the save.
                if (!isFromPayOffCommand && !SavePresentMember(orderpage))
                    return;
                bool packingService = ConsoleWindowVm.Instance.OrderPage.CurrentOrder.OrderDetails.PackingService;
                // Read from the config file with a default of true. Pay-off is skipped only for a
                // packing order when ShowPayOffService1 is false; in every other combination
                // ProcessInvoicePayOff runs.
                bool showPayOffService1 = ConfigFileUtility.GetBoolValue("ShowPayOffService1", true);

                PayOffPageVm payOffPageVm = null;
                // A false result from ProcessInvoicePayOff stops the save. The save button state
                // is set to true and nothing is written.
                if ((!packingService || showPayOffService1) && !ProcessInvoicePayOff(orderpage, isFromPayOffCommand, out payOffPageVm))
                {
                    ConsoleWindowVm.Instance.SetButtonSaveOrderState(true);
                    return;
                }


                // IsEdit selects the edit path, which writes the old and new versions together.
                // Otherwise a new invoice is created from the converted order.
                if (orderpage.CurrentOrder.IsEdit)
                {
                    EditingInvoice(orderpage, ref lastModelForSaveEditedHistory, isFromPayOffCommand);
                }
                else
                {
                    // createdInvoice.Id is read after CreateNewInvoice for the kitchen monitor
                    // data and, through SavedOrEdited, for the invoice number. The id held after
                    // that call is the one used everywhere below.
                    var createdInvoice = orderpage.CurrentOrder.ConvertOrderVmToFacture(orderpage.CurrentOrder, false);
                    Invoice.CreateNewInvoice(createdInvoice);
                    // The model from before the save is kept before Model is replaced by the
                    // created invoice.
                    lastModelForSaveEditedHistory = orderpage.CurrentOrder.Model;
                    orderpage.CurrentOrder.Model = createdInvoice;

                    Invoice.KitchenMonitor.SaveKitchenMonitorData(createdInvoice.Id);
                }
                // A pay-off page returned earlier receives the final invoice id only now, once the
                // invoice exists.
                payOffPageVm?.ProcessTaskNeedOrderId(orderpage.CurrentOrder.Model.Id);

                SavedOrEdited(orderpage);
                // Each print needs both of its config keys to be true, and it happens only for
                // packing orders. For example, PrintFactureAfterSave true with
                // PrintFactureAfterSaveService1 missing (default false) prints nothing.
                bool printFactureOnSaveInvoice = ConfigFileUtility.GetBoolValue("PrintFactureAfterSave", false) &&
                                                 ConfigFileUtility.GetBoolValue("PrintFactureAfterSaveService1", false);

                bool printKitchenOnOrderInvoice = ConfigFileUtility.GetBoolValue("PrintOrder", false) &&
                                                  ConfigFileUtility.GetBoolValue("PrintOrderKitchenService1", false);

                if (packingService && printFactureOnSaveInvoice)
                {
                    PrintInvoiceCommand(orderpage);
                }

                if (packingService && printKitchenOnOrderInvoice)
                {
                    PrintKitchenCommand(orderpage);
                }

                // FastFood clears the pager selection, as the cancel and temporary paths do.
                if (ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.FastFood)
                {
                    ConsoleWindowVm.Instance.Pager.SelectedPager = null;
                }
                GoToDefaultCustomerMonitor();


                // The model from before the save is stamped with the saved id and output id before
                // it is passed on. sendToLogiico returns early when the model has no member or no
                // output id.
                lastModelForSaveEditedHistory.Id = orderpage.CurrentOrder.Model.Id;
                lastModelForSaveEditedHistory.FactureOutputId = orderpage.CurrentOrder.Model.FactureOutputId;
                sendToLogiico(lastModelForSaveEditedHistory);


                // The header kind is refreshed last, after every saving step.
                ConsoleWindowVm.Instance.SetConsoleHeaderKind();
            }
            catch (Exception ex)
            {
                // Logs the exception with this type and method, then rethrows the original
                // exception.
                Logger.SaveError(ex, this.GetType(), System.Reflection.MethodBase.GetCurrentMethod());
                throw;
            }
        }

        private void sendToLogiico(Facture facture)
        {
            // Sends the invoice to LogiicoApiHelper.CreateMission only when it has a member and an
            // output id and the global settings' CustomerId equals the one fixed value below.
            if (facture.Member == null || facture.FactureOutputId == null)
                return;
            if (Infrastructure.DependencyInjection.Controller.GetService<ISettingControllerService>().GlobalSettings.CustomerId != "20194836")
                return;

            // The driver is looked up among the Drivers of the facture output whose name matches
            // the selected courier category, using the invoice's output id.
            // SelectedCourierCategory is dereferenced directly, so a category must be selected.
            // With no matching driver nothing is sent.
            var driverCategory = ConsoleWindowVm.Instance.FactureOutputs.FirstOrDefault(fc => fc.Name == ConsoleWindowVm.Instance.CourierCategories.SelectedCourierCategory.Name);
            var driver = driverCategory?.Drivers.FirstOrDefault(d => d.Id == facture.FactureOutputId);
            Zennenex.Infrastructure.Helpers.LogiicoApiHelper api = new Zennenex.Infrastructure.Helpers.LogiicoApiHelper();
            var facturesList = new List<Facture>() { facture };
            if (driver != null)
                api.CreateMission(facturesList, driver.Name, driver.Descriptions, driver.Id);
        }

        private bool IsCalculationsMemberDiscountBeforeSave(bool payoffVersion, bool packingService)
        {
            // Result for each (payoffVersion, packingService) pair: (false,false) true,
            // (true,false) true, (true,true) true, (false,true) false. The calculation is skipped
            // only for a packing order when PayoffVersion is off.
            bool isCalc = false;
            if (!payoffVersion && !packingService)
                isCalc = true;
            else if (payoffVersion && !packingService)
                isCalc = true;
            else if (payoffVersion)
                isCalc = true;



            return isCalc;
        }
        private void CalculationsMemberDiscountBeforeSave(OrderPageVm orderpage)
        {
            // Hands the member discount calculation and its on-screen information to the order
            // page.
            orderpage.CalculationsMemberDiscountaAndShowDiscountInformation();

        }

        private bool ProcessInvoicePayOff(OrderPageVm orderpage, bool isFromPayOffCommand, out PayOffPageVm payOffPageVm)
        {
            // Decides how the order is paid off and returns false to abort the save. The discount
            // calculation runs for a plain save, or for PayOff when PayoffVersion is on; PayOff
            // without PayoffVersion skips it.
            if (!isFromPayOffCommand || CurrentSettings.PayoffVersion)
            {
                if (IsCalculationsMemberDiscountBeforeSave(CurrentSettings.PayoffVersion, orderpage.CurrentOrder.OrderDetails.PackingService))
                {
                    CalculationsMemberDiscountBeforeSave(orderpage);
                }
            }
            // payOffPageVm stays null unless one of the PayOffInvoice calls below sets it.
            payOffPageVm = null;


            // New orders under PayoffVersion are marked paid with the current time and user and
            // skip every dialog.
            if (!orderpage.CurrentOrder.IsEdit && CurrentSettings.PayoffVersion)
            {
                orderpage.CurrentOrder.Model.IsPaidOff = true;
                orderpage.CurrentOrder.Model.PayoffDate = DateTime.Now;
                orderpage.CurrentOrder.Model.PayoffUserId = CurrentSettings.CurrentUser.UserId;
                return true;
            }

            // New saloon orders get the same marking when IsSaloonFacturePaid is set. Edited
            // orders never take this shortcut or the one above.
            if (!orderpage.CurrentOrder.IsEdit && CurrentSettings.IsSaloonFacturePaid && orderpage.CurrentOrder.OrderMode == ConsoleMode.Saloon)
            {

                orderpage.CurrentOrder.Model.IsPaidOff = true;
                orderpage.CurrentOrder.Model.PayoffDate = DateTime.Now;
                orderpage.CurrentOrder.Model.PayoffUserId = CurrentSettings.CurrentUser.UserId;
                return true;

            }

            // Applies to new and edited orders alike. A total of exactly 0, such as a fully
            // discounted order, is marked paid when PayOffOneHundredPercentDiscount is on.
            if (CurrentSettings.PayOffOneHundredPercentDiscount && orderpage.CurrentOrder.OrderDetails.TotalPayment == 0)
            {
                orderpage.CurrentOrder.Model.IsPaidOff = true;
                orderpage.CurrentOrder.Model.PayoffDate = DateTime.Now;
                orderpage.CurrentOrder.Model.PayoffUserId = CurrentSettings.CurrentUser.UserId;
                return true;
            }

            Facture fatureModel = null;

            // The source order is the version from before the edit. Without one, fatureModel stays
            // null and neither total comparison below applies.
            var sourceOrder = ConsoleWindowVm.Instance.GetSourceOrder();
            if (sourceOrder != null)
                fatureModel = sourceOrder.Model;

            // For an unpaid source invoice whose total changed, the pay-off call is told so. For
            // example, editing an unpaid invoice from 100 to 120 makes this true.
            var isChangedTotalPrice = orderpage.CurrentOrder.IsEdit && fatureModel != null && fatureModel.IsPaidOff != true
                               && fatureModel.TotalPrice != orderpage.CurrentOrder.Model.TotalPrice;

            // A paid-off invoice whose total changed is sent to DeleteReceiveAmountOfInvoice, and
            // that result is returned directly. The PayOff and plain-save branches below are
            // skipped.
            if (
                orderpage.CurrentOrder.IsEdit && fatureModel != null && fatureModel.IsPaidOff == true
                && fatureModel.TotalPrice != orderpage.CurrentOrder.Model.TotalPrice
             )
            {
                return DeleteReceiveAmountOfInvoice(orderpage, isFromPayOffCommand, out payOffPageVm);
            }

            // PayOff needs a successful pay-off. On failure the PayOff inner state machine moves
            // to Fail and the save stops.
            if (isFromPayOffCommand)
            {
                if (!orderpage.CurrentOrder.PayOffInvoice(out payOffPageVm, isChangedTotalPrice, false))
                {
                    ConsoleWindowVm.Instance.MoveNextInnerActionStateMachines(ActionCommand.Fail, ConsoleActionKind.PayOff);
                    return false;
                }
            }
            else if (orderpage.CurrentOrder.OrderDetails.PackingService || IsShowPayOffService)
            {
                // On a plain save the dialog appears only for packing orders or when
                // IsShowPayOffService is true, and its result never stops the save. A packing
                // order that stays unpaid only gets an informational notice.
                var isPayOff = orderpage.CurrentOrder.PayOffInvoice(out payOffPageVm, false, false);
                if (ConsoleWindowVm.Instance.OrderPage.CurrentOrder.OrderDetails.PackingService && !isPayOff)
                {
                    string msg = "برای تسویه این فاکتور به قسمت نمایش فاکتورها مراجعه کنید";
                    DialogBoxHelper.ShowDialog<MessageBoxVm>(new MessageBoxVm("هشدار", new Exception(msg),
                       messageBoxButton: MessageBoxButton.OK, image: MessageBoxImage.Information));
                }
            }

            // Every path that has not returned earlier continues the save, including a plain save
            // with no pay-off dialog.
            return true;
        }

        /// <summary>
        /// Asks whether to drop the pay-off data of a paid-off invoice whose total changed. "Yes"
        /// re-runs the pay-off with the last argument true. "No" fails the action's state machine
        /// and aborts the save. A closed dialog (null) is treated as "No".
        /// </summary>
        private bool DeleteReceiveAmountOfInvoice(OrderPageVm orderpage, bool isFromPayOffCommand, out PayOffPageVm payOffPageVm)
        {
            payOffPageVm = null;
            var res = DialogBoxHelper.ShowDialog<MessageBoxVm>(
                 new MessageBoxVm(
                     "هشدار",
                     new Exception("مبلغ سفارش تغییر کرده است، اطلاعات تسویه حذف خواهند شد.\r\n آیا ادامه می\u200Cدهید؟"),
                     messageBoxButton: MessageBoxButton.YesNo,
                     image: MessageBoxImage.Information)
                );
            if (res != null)
            {
                if (res.Value)
                {
                    // The true last argument separates this re-pay-off from the ordinary calls.
                    // PayOffInvoice sets payOffPageVm here; on the No and closed paths it stays
                    // null.
                    bool payOff = orderpage.CurrentOrder.PayOffInvoice(out payOffPageVm, false, true);
                    if (!payOff)
                    {
                        // The failed kind follows the caller: PayOff when started from the PayOff
                        // command, otherwise Save.
                        ConsoleWindowVm.Instance.MoveNextInnerActionStateMachines(ActionCommand.Fail, isFromPayOffCommand ? ConsoleActionKind.PayOff : ConsoleActionKind.Save);
                    }
                    return payOff;
                }
                else
                {
                    ConsoleWindowVm.Instance.MoveNextInnerActionStateMachines(ActionCommand.Fail, isFromPayOffCommand ? ConsoleActionKind.PayOff : ConsoleActionKind.Save);
                    return false;
                }
            }
            ConsoleWindowVm.Instance.MoveNextInnerActionStateMachines(ActionCommand.Fail, isFromPayOffCommand ? ConsoleActionKind.PayOff : ConsoleActionKind.Save);
            return false;
        }

        private bool SavePresentMember(OrderPageVm orderpage)
        {
            // Applies only when SavePresentMemberInfo is on, and only to saloon or packaging
            // orders with no member or a subscription code of 1 or less. Other orders pass through
            // with true.
            if (CurrentSettings.SavePresentMemberInfo)
            {
                if ((orderpage.CurrentOrder.Member == null || orderpage.CurrentOrder.Member.MemberSubscriptionCode <= 1)
                    && (orderpage.CurrentOrder.OrderDetails.ServiceType == ServiceType.Saloon
                    || orderpage.CurrentOrder.OrderDetails.ServiceType == ServiceType.Packaging))
                {
                    var presentMember = new AddPresentMember();
                    presentMember.ShowDialog();
                    // A saved member is added to member phones and addresses, set on the order
                    // page, and default prices are reset. Skipping the form throws only under
                    // PresentMemberForceSave.
                    if (presentMember.SavedData)
                    {
                        BusinessLogic.Console.Member.Member.AddToMemberPhonesAndMemberAddress(presentMember.SelectedMember.Id);
                        ConsoleWindowVm.Instance.OrderPage.SetCurrentMember(new MemberVm(presentMember.SelectedMember));
                        ConsoleWindowVm.Instance.OrderPage.SetDefaultPrice();
                    }
                    else
                    if (CurrentSettings.PresentMemberForceSave)
                        throw new Exception("لطفا اطلاعات مشترک حضوری را وارد نمایید");
                }
            }
            return true;
        }


        private void PrintInvoiceCommand(OrderPageVm orderpage)
        {
            // Prints the current model, then copies FacturePrintCount from the model to the
            // view-model, so the displayed count is read after printing.
            NewInvoicePrintController.PrintInvoice(orderpage.CurrentOrder.Model);
            orderpage.CurrentOrder.PrintCount = orderpage.CurrentOrder.Model.FacturePrintCount;
        }

        private void PrintInvoiceA5Command(OrderPageVm orderpage)
        {
            // Same flow as PrintInvoiceCommand with the A5 layout. It is offered only when
            // CanPrintInvoiceA5 allows it.
            NewInvoicePrintController.PrintInvoiceA5(orderpage.CurrentOrder.Model);
            orderpage.CurrentOrder.PrintCount = orderpage.CurrentOrder.Model.FacturePrintCount;
        }

        private void PrintKitchenCommand(OrderPageVm orderpage)
        {
            // UpdateKitchenPrintCount runs before OrderPrintCount is copied, so the view-model
            // gets the value read after that update.
            NewInvoicePrintController.PrintKitchen(orderpage.CurrentOrder.Model);
            orderpage.CurrentOrder.UpdateKitchenPrintCount();
            orderpage.CurrentOrder.KitchenPrintCount = orderpage.CurrentOrder.Model.OrderPrintCount;
        }

        private void SelectCourierInOrderPageCommand(OrderPageVm orderpage)
        {
            // Opens the courier category dialog in order-page mode, starting on the first
            // category. IsInOrderPage is reset to false only when the answer is OK.
            var reserveCouriersVm = ConsoleWindowVm.Instance.CourierCategories;
            ConsoleWindowVm.Instance.CourierCategories.IsInOrderPage = true;
            ConsoleWindowVm.Instance.CourierCategories.SetFirstCourierCategory();
            var ok = DialogBoxHelper.ShowDialog<CourierCategoryPageVm>(reserveCouriersVm);
            if (ok != null)
            {
                if (ok.Value)
                {
                    // Saved before it is overwritten, because the SMS check below compares the old
                    // output id.
                    var previousOutPutId = orderpage.CurrentOrder.OutPutId;
                    var selectedCourier = ConsoleWindowVm.Instance.CourierCategories
                        .SelectedCourier;
                    if (orderpage.CurrentOrder.IsEdit)
                    {
                        // On OK the selected courier becomes the output id and the order is marked
                        // delivered at the current time.
                        orderpage.CurrentOrder.OutPutId = selectedCourier.CourierId;
                        orderpage.CurrentOrder.DeliveryTime = DateTime.Now;
                        orderpage.CurrentOrder.IsDelivered = true;
                    }
                    else
                    {
                        orderpage.CurrentOrder.OutPutId = selectedCourier.CourierId;
                        orderpage.CurrentOrder.DeliveryTime = DateTime.Now;
                        orderpage.CurrentOrder.IsDelivered = true;
                    }
                    ConsoleWindowVm.Instance.CourierCategories.IsInOrderPage = false;
                    ConsoleWindowVm.Instance.CheckOrderStateForSaveStatus();

                    // A delivery SMS is queued only when the previous output id was 1 and the
                    // member has a loaded model.
                    if (previousOutPutId == 1)
                    {
                        if (orderpage.CurrentOrder.Member?.Model != null)
                            ConsoleWindowVm.Instance.AddSMSDelivery(orderpage.CurrentOrder.Member.MemberSubscriptionCode,
                                orderpage.CurrentOrder.Member.MemberName,
                                orderpage.CurrentOrder.Member.Model.Mobile,
                                orderpage.CurrentOrder.Model.TotalPrice.GetValueOrDefault(), selectedCourier.CourierName);
                    }
                }
                // Cleared on both OK and Cancel, but not when the dialog returns null.
                ConsoleWindowVm.Instance.CourierCategories.SelectedCourier = null;
            }
        }

        private void DeleteInvoiceCommand(OrderPageVm orderpage)
        {
            // Only an edited, already stored invoice can be deleted; for a new order the method
            // does nothing. The delete permission is checked before the confirmation dialog.
            if (orderpage.CurrentOrder.IsEdit)
            {
                orderpage.CurrentOrder.CanDeleteInvoicePermission();
                var dialogAnswer = DialogBoxHelper.ShowDialog<MessageBoxVm>(
                  new MessageBoxVm("هشدار",
                      new Exception("ابطال فاکتور غیرقابل برگشت می باشد.\n آیا از باطل کردن این فاکتور مطمئن هستید ؟"),
                      messageBoxButton: MessageBoxButton.YesNo, image: MessageBoxImage.Information));
                if (dialogAnswer != null)
                {
                    if (dialogAnswer.Value)
                    {
                        // After confirmation the invoice is deleted first, then its kitchen
                        // monitor data.
                        OkActionDeleteInvoice(orderpage);

                        Invoice.KitchenMonitor.DeleteKitchenMonitorData(orderpage.CurrentOrder.Model.Id);

                        // A second question decides whether the KitchenPrint inner action runs to
                        // tell the kitchen. A No or a closed dialog skips it.
                        dialogAnswer = DialogBoxHelper.ShowDialog<MessageBoxVm>(
                            new MessageBoxVm("هشدار",
                                new Exception("آیا ابطال فاکتور به آشپزخانه اطلاع رسانی شود؟"),
                                messageBoxButton: MessageBoxButton.YesNo, image: MessageBoxImage.Question));

                        if (dialogAnswer != null && dialogAnswer.Value)
                        {
                            ConsoleWindowVm.Instance.MoveNextInnerActionStateMachines(ActionCommand.Run, ConsoleActionKind.KitchenPrint);
                        }
                    }
                    else
                    {
                        // Declining the first question fails the Delete inner action. A closed
                        // first dialog (null) does neither.
                        ConsoleWindowVm.Instance.MoveNextInnerActionStateMachines(ActionCommand.Fail, ConsoleActionKind.Delete);
                    }
                }
            }
        }

        private void OkActionDeleteInvoice(OrderPageVm orderpage)
        {
            Invoice.DeleteInvoice(orderpage.CurrentOrder.Model);
        }

        private void PrintLabelCommand(OrderPageVm orderpage)
        {
            // Prints a label by invoice id. The action is enabled only while the label printer
            // setting is active.
            NewInvoicePrintController.PrintLabel(orderpage.CurrentOrder.Model.Id);
        }

        private void ReserveCommand(OrderPageVm orderpage)
        {
            // The view-model is pushed into the model first, so the editor's Invoice holds the
            // current edits.
            orderpage.CurrentOrder.UpdateModelFromVm();
            ConsoleWindowVm.Instance.ReservationEditor.LoadReservationData();
            ConsoleWindowVm.Instance.ReservationEditor.Invoice = orderpage.CurrentOrder.Model;
            // A fresh reservation is created unless the editor is already in editing mode, which
            // keeps the reservation loaded earlier.
            if (!ConsoleWindowVm.Instance.ReservationEditor.IsEditingMode)
                ConsoleWindowVm.Instance.ReservationEditor.Reservation = new ReservationVM(new Model.Sales.EntityModels.Reservation());

            var reservationEditorVm = DialogBoxHelper.ShowDialog<ReservationEditorVM>(ConsoleWindowVm.Instance.ReservationEditor);
            // Editing mode is cleared whatever the dialog answer was.
            ConsoleWindowVm.Instance.ReservationEditor.IsEditingMode = false;
            // An order whose reservation is in edit keeps that reservation in the editor and
            // returns. Otherwise a new reservation is prepared.
            if (orderpage.CurrentOrder.Reservation != null && orderpage.CurrentOrder.Reservation.IsEdit)
            {
                ConsoleWindowVm.Instance.ReservationEditor.Reservation = orderpage.CurrentOrder.Reservation;
                return;
            }
            ConsoleWindowVm.Instance.ReservationEditor.CreateNewReservation();

            // The new reservation is prefilled from the member only when the subscription code is
            // above 1.
            if (orderpage.CurrentOrder.Member != null && orderpage.CurrentOrder.Member.MemberSubscriptionCode > 1)
            {
                ConsoleWindowVm.Instance.ReservationEditor.Reservation.Address = orderpage.CurrentOrder.Member.Model.Address;
                ConsoleWindowVm.Instance.ReservationEditor.Reservation.Name = orderpage.CurrentOrder.Member.MemberName;
                ConsoleWindowVm.Instance.ReservationEditor.Reservation.Tell = orderpage.CurrentOrder.Member.Model.Tell;
            }



        }

        private void ReserveEditInvoiceCommand(OrderPageVm orderpage)
        {
            // Requires an order page, a selected reservation order and a reservation on the
            // current order; otherwise it throws.
            if (orderpage == null || ConsoleWindowVm.Instance.ReservationSelector.SelectedOrder == null || orderpage.CurrentOrder.Reservation == null)
                throw new Exception("هیچ رزروی انتخاب نشده است");

            // A saloon reservation must be opened in Saloon mode, and any other reservation
            // outside Saloon mode. A mismatch throws before anything changes.
            if (orderpage.CurrentOrder.Reservation.IsSaloon)
            {
                if (ConsoleWindowVm.Instance.ConsoleMode != ConsoleMode.Saloon)
                    throw new Exception("این رزرو از نوع سالن می باشد. لطفا ابتدا وارد بخش سفارشات سالن شوید و سپس این رزرو را فاکتور کنید");
            }
            else
            {
                if (ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.Saloon)
                    throw new Exception("این رزرو از نوع بیرون بر می باشد. لطفا ابتدا وارد بخش سفارشات ارسال یا حضوری شوید و سپس این رزرو را فاکتور کنید");

            }


            var new_reservation = new ReservationVM(new Model.Sales.EntityModels.Reservation());

            // The reservation's state is moved into a new view-model through
            // DeepClone.GetCopyOfType. Model is then assigned to the order's reservation model
            // instance.
            DeepClone.GetCopyOfType(orderpage.CurrentOrder.Reservation, orderpage.CurrentOrder.Reservation.GetType(), orderpage.CurrentOrder.Reservation, new_reservation);

            new_reservation.Model = orderpage.CurrentOrder.Reservation.Model;

            ConsoleWindowVm.Instance.ReservationEditor.LoadReservationData();
            ConsoleWindowVm.Instance.ReservationEditor.Reservation = new_reservation;
            // Ceremony type and table are set explicitly on the editor's reservation after the
            // transfer.
            ConsoleWindowVm.Instance.ReservationEditor.Reservation.ReservationCeremonyType = orderpage.CurrentOrder.Reservation.ReservationCeremonyType;
            ConsoleWindowVm.Instance.ReservationEditor.Reservation.Table = orderpage.CurrentOrder.Reservation.Table;
            ConsoleWindowVm.Instance.ReservationEditor.Invoice = null;
            // A null Service or Discount on the reservation model becomes 0.
            orderpage.CurrentOrder.OrderDetails.ServicePrice.Value = orderpage.CurrentOrder.Reservation.Model.Service ?? 0;
            orderpage.CurrentOrder.OrderDetails.DiscountPrice.Value = orderpage.CurrentOrder.Reservation.Model.Discount ?? 0;
            // Items are rebuilt from the model and the update notification is raised before the
            // state machine moves to edited.
            orderpage.CurrentOrder.FillOrderItemVMFromModel();
            orderpage.CurrentOrder.OnOrderItemUpdated();
            ConsoleWindowVm.Instance.MoveNextOrderStateMachineEditedOrder(orderpage.CurrentOrder);
            ConsoleWindowVm.Instance.ReservationSelector.CancelDialogCommand.Execute();
            // Set last, after the selector dialog has been closed.
            ConsoleWindowVm.Instance.ReservationEditor.IsEditingMode = true;

        }
        private void ReserveOpenInvoiceCommand(OrderPageVm orderpage)
        {
            // Turns a selected reservation into an invoice. Without a selected reservation order
            // or a reservation on the current order it throws.
            if (ConsoleWindowVm.Instance.ReservationSelector.SelectedOrder == null || orderpage.CurrentOrder.Reservation == null)
                throw new Exception("هیچ رزروی انتخاب نشده است");

            if (orderpage.CurrentOrder.Reservation.IsSaloon)
            {
                if (ConsoleWindowVm.Instance.ConsoleMode != ConsoleMode.Saloon)
                    throw new Exception("این رزرو از نوع سالن می باشد. لطفا ابتدا وارد بخش سفارشات سالن شوید و سپس این رزرو را فاکتور کنید");
                // A saloon reservation that names a table present in the loaded saloons takes that
                // table: the order gets the table and its id as output id. A table id not found in
                // the saloons leaves the order's table unchanged.
                if (orderpage.CurrentOrder.Reservation?.Table != null)
                {
                    var table = ConsoleWindowVm.Instance.SaloonPage.
                                        Saloons.SelectMany(f => f.Tables).Where(f => f.Id == orderpage.CurrentOrder.Reservation.Table.Id).FirstOrDefault();

                    if (table != null)
                    {
                        orderpage.CurrentOrder.Table = table;
                        orderpage.CurrentOrder.OutPutId = table.Id;

                        // The token from ChangeTableToken is compared with new Guid(). When they
                        // are equal an exception is thrown and the table's Token stays unchanged.
                        var token = BusinessLogic.Console.Saloon.Table.ChangeTableToken(table.Id);
                        if (token == new Guid())
                            throw new Exception("امکان ثبت فاکتور بر روی میز پر وجود ندارد");

                        orderpage.CurrentOrder.Table.Token = token;
                    }
                }
            }
            else
            {
                // A reservation that is not a saloon reservation cannot be opened in Saloon mode.
                if (ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.Saloon)
                    throw new Exception("این رزرو از نوع بیرون بر می باشد. لطفا ابتدا وارد بخش سفارشات ارسال یا حضوری شوید و سپس این رزرو را فاکتور کنید");
            }

            ConsoleWindowVm.Instance.ReservationEditor.IsEditingMode = false;
            // Marks the reservation as in edit. ReserveCommand checks this flag to keep the
            // reservation in the editor.
            orderpage.CurrentOrder.Reservation.IsEdit = true;
            // A null Service or Discount becomes 0, as in ReserveEditInvoiceCommand.
            orderpage.CurrentOrder.OrderDetails.ServicePrice.Value = orderpage.CurrentOrder.Reservation.Model.Service ?? 0;
            orderpage.CurrentOrder.OrderDetails.DiscountPrice.Value = orderpage.CurrentOrder.Reservation.Model.Discount ?? 0;
            orderpage.CurrentOrder.FillOrderItemVMFromModel();
            orderpage.CurrentOrder.OnOrderItemUpdated();

            //show chnage in customerMonitorShowInEdit after reserve from page of reserver 
            customerMonitorShowInEdit(orderpage.CurrentOrder);

            // The order state machine moves to edited before the selector dialog is closed.
            ConsoleWindowVm.Instance.MoveNextOrderStateMachineEditedOrder(orderpage.CurrentOrder);
            ConsoleWindowVm.Instance.ReservationSelector.CancelDialogCommand.Execute();
        }

        private void ReserveEditCommand(OrderPageVm orderpage)
        {
            ConsoleWindowVm.Instance.ReservationEditor.Invoice = null;
            var reservationEditorVm = DialogBoxHelper.ShowDialog<ReservationEditorVM>(ConsoleWindowVm.Instance.ReservationEditor);
            var new_reservation = new ReservationVM(new Model.Sales.EntityModels.Reservation());

            DeepClone.GetCopyOfType(orderpage.CurrentOrder.Reservation, orderpage.CurrentOrder.Reservation.GetType(), orderpage.CurrentOrder.Reservation, new_reservation);

            new_reservation.Model = orderpage.CurrentOrder.Reservation.Model;

            ConsoleWindowVm.Instance.ReservationEditor.Reservation = new_reservation;
            ConsoleWindowVm.Instance.ReservationEditor.Reservation.ReservationCeremonyType = orderpage.CurrentOrder.Reservation.ReservationCeremonyType;
        }
        private void ReserverDeleteCommand(OrderPageVm orderpage)
        {
        }
        private void ReservePrintCommand(OrderPageVm orderpage)
        {
            NewInvoicePrintController.PrintReservation(orderpage.CurrentOrder.Reservation.Model.Id);
        }

        private void CreateMemberCommand(OrderPageVm orderpage)
        {
            // Member dependencies are checked before any editor opens.
            ConsoleWindowVm.Instance.CheckLoadMemberDependenciesSuccessfully();

            // With no member or the General subscription code, a blank member editor opens and an
            // OK answer assigns the edited member to the order directly.
            if (orderpage.CurrentOrder.Member == null || orderpage.CurrentOrder.Member.MemberSubscriptionCode == (int)MemberSubscriptionCode.General)
            {
                var memberVm = new MemberVm();
                var memberEditorVm = new MemberEditorVm(memberVm);
                memberEditorVm.SetDefaultRegion(memberEditorVm.AddressEditor);

                var member = DialogBoxHelper.ShowDialog<MemberEditorVm>(memberEditorVm);
                if (member != null)
                    if (member.Value)
                        orderpage.CurrentOrder.Member = memberEditorVm.Member;
            }
            else
            {
                // For an existing member, the editor works on the object returned by Clone.
                // Changes reach the order only through SettingWithMember on OK.
                var currentMember = orderpage.CurrentOrder.Member.Clone() as MemberVm;
                var memberEditorVm = new MemberEditorVm(currentMember);
                memberEditorVm.SetDefaultRegion(memberEditorVm.AddressEditor);
                // Phones and addresses are loaded after the editor is built and before it is
                // shown.
                currentMember.LoadPhonesAndAddresses();
                var member = DialogBoxHelper.ShowDialog<MemberEditorVm>(memberEditorVm);
                // A closed dialog returns before the save-status check; Cancel still reaches it.
                if (member == null)
                    return;
                if (member.Value)
                    orderpage.SettingWithMember(currentMember);
            }

            ConsoleWindowVm.Instance.CheckOrderStateForSaveStatus();
        }

        public void SelectMemberCommand(OrderPageVm orderpage)
        {
            // For edited orders the change-member permission is checked before the search opens.
            if (orderpage.CurrentOrder.IsEdit)
            {
                orderpage.CurrentOrder.CanChangeMemberPermission();
            }

            var searchMemberPageVm = new SearchMemberPageVm();

            // The search starts on the current member unless that member is General.
            if (orderpage.CurrentOrder.Member != null && orderpage.CurrentOrder.Member.MemberSubscriptionCode != (int)MemberSubscriptionCode.General)
                searchMemberPageVm.SearchMember.SelectedMember = orderpage.CurrentOrder.Member;

            var reply = DialogBoxHelper.ShowDialog<SearchMemberPageVm>(searchMemberPageVm);
            if (reply != null)
            {
                if (reply.Value)
                {
                    // On OK the selected member's favourites are loaded, the member is applied and
                    // the member selector state machine moves.
                    searchMemberPageVm.SearchMember.SelectedMember?.GetMemberFavourites();
                    ConsoleWindowVm.Instance.OrderPage.SettingWithMember(searchMemberPageVm.SearchMember.SelectedMember);

                    ConsoleWindowVm.Instance.MoveNextMemberSelectorStateMachine(MemberSelectorCommand.SelectMember);
                }
                else
                {
                    // A cancelled search with no selection applies null through SettingWithMember.
                    // A cancelled search with a selection leaves the order's member unchanged.
                    // Either way the inner action fails.
                    if (searchMemberPageVm.SearchMember.SelectedMember == null)
                    {
                        ConsoleWindowVm.Instance.OrderPage.SettingWithMember(searchMemberPageVm.SearchMember.SelectedMember);
                    }
                    ConsoleWindowVm.Instance.MoveNextInnerActionStateMachineToFailState();
                }

                // For any non-null answer, the save status and total label are refreshed and the
                // discount is set to zero.
                ConsoleWindowVm.Instance.CheckOrderStateForSaveStatus();
                ConsoleWindowVm.Instance.OrderPage.SetTotalPriceLable();
                orderpage.CurrentOrder.SetDicountZero();
            }
        }

        private bool CanPayOff(OrderPageVm orderpage)
        {
            return true;
        }

        private void PayOffCommand(OrderPageVm orderpage)
        {
            // PayOff runs the save pipeline with isFromPayOffCommand true. That skips
            // present-member capture and makes a successful pay-off required.
            SaveAndPayOffInvoice(orderpage, true);
        }
        public void ValidationPayOffCommand(OrderPageVm orderpage)
        {
            // Uses the same validation as Save.
            ValidationsSaveAndPayoffInvoice(orderpage);

        }

        private bool CanSelectPager(OrderPageVm arg)
        {
            return true;
        }

        private bool CanUseSecondPrice(OrderPageVm arg)
        {
            return true;
        }

        private bool CanSendSMS(OrderPageVm arg)
        {
            return true;
        }

        private void SelectPagerCommand(OrderPageVm orderPage)
        {
            // Only an OK answer copies the selected pager's id onto the order. Cancel and a closed
            // dialog change nothing.
            var dialogAnswer = DialogBoxHelper.ShowDialog<PagerPageVm>(ConsoleWindowVm.Instance.Pager);
            if (dialogAnswer != null)
            {
                if (dialogAnswer.Value)
                {
                    orderPage.CurrentOrder.PagerId = ConsoleWindowVm.Instance.Pager.SelectedPager.PagerId;
                    ConsoleWindowVm.Instance.CheckOrderStateForSaveStatus();
                }
            }
        }

        private void UseSecondPriceCommand(OrderPageVm orderPage)
        {
            // Toggles the UseSecondPrice action's selected state and passes the new state to the
            // menu. Two calls in a row restore the original IsSelected value.
            var acction = orderPage.GetActionVm(ConsoleActionKind.UseSecondPrice);
            acction.IsSelected = !acction.IsSelected;
            ConsoleWindowVm.Instance.Menu.ChangeFoodPrice(acction.IsSelected);
        }

        private void SendSMSCommand(OrderPageVm orderPage)
        {
            // An order-ready SMS is sent only when the order has a member. A model without a date
            // uses the current time.
            if (orderPage.Order.Member != null)
                ConsoleWindowVm.Instance.AddSMSOrderIsReady(orderPage.Order.Phone, orderPage.Order.Member.MemberSubscriptionCode, orderPage.Order.Model.Id,
                    orderPage.Order.Model.Date.HasValue ? orderPage.Order.Model.Date.Value : DateTime.Now);
        }

        private bool CanEditOrder(OrderPageVm orderpage)
        {
            // Unlike most can-execute checks here, EditOrder depends on the base edit-invoice
            // permission.
            return BusinessLogic.Console.Permissions.Invoice.CanEditInvoiceBase();
        }
        private bool CanShowKitchenMessage(OrderPageVm orderpage)
        {
            return true;
        }
        private void SwitchConsoleMode(ConsoleMode OrderMode)
        {
            // Switches the console page to the given mode. Values other than the three listed do
            // nothing.
            switch (OrderMode)
            {
                case ConsoleMode.FastFood:
                    ConsoleWindowVm.Instance.GoToFastFoodPage();
                    break;
                case ConsoleMode.Saloon:
                    ConsoleWindowVm.Instance.GoToSaloonPage();
                    break;
                case ConsoleMode.Delivery:
                    ConsoleWindowVm.Instance.GoToDeliveryPage();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// show in customer monitor
        /// </summary>
        /// <param name="order"></param>
        private void customerMonitorShowInEdit(OrderVm order)
        {

            //frmOrder showChnage in Monitor.
            if (CurrentSettings.CustomerMonitorIsActive && ConsoleWindowVm.Instance._frmCustomerMonitor != null)
            {
                // Runs only when the monitor setting is active and its form exists. It starts a
                // new order on the monitor and pushes every item of the order to it.
                ConsoleWindowVm.Instance._frmCustomerMonitor.StartOrder();
                foreach (var item in order.OrderItems)
                {
                    item.UpdateCustomerMonitor(item);
                }
            }
        }
        private void EditOrderCommand(OrderPageVm orderpage)
        {
            try
            {
                // Opens a stored or temporary order for editing; failures are logged and rethrown.
                // The menu check runs first, so no list dialog is closed when it fails.
                ConsoleWindowVm.Instance.CheckMenuLoadedSuccessfully();


                // With a header kind set, the order comes from the debtor, all-factures or
                // temporary list. Otherwise it is the selected order of the current console mode.
                // The chosen order is cloned into CurrentOrder.
                if (ConsoleWindowVm.Instance.ConsoleHeaderKind != null)
                {
                    switch (ConsoleWindowVm.Instance.ConsoleHeaderKind)
                    {
                        case ConsoleHeaderKind.UnpaidOrdersHistory:
                            if (ConsoleWindowVm.Instance.DebtorMembersPage.SelectedDebtorMember == null)
                                throw new Exception("مشترک انتخاب نشده است");
                            if (ConsoleWindowVm.Instance.DebtorMembersPage.SelectedDebtorMember.SelectedDebtorMemberInvoice == null)
                                throw new Exception("فاکتوری انتخاب نشده است");

                            ConsoleWindowVm.Instance.OrderPage.CurrentOrder = ConsoleWindowVm.Instance.DebtorMembersPage.SelectedDebtorMember.SelectedDebtorMemberInvoice.Order.Clone() as OrderVm;
                            // The debtor dialog is closed after cloning, whereas the AllFactures
                            // and TemporaryOrders branches close their dialog before cloning.
                            ConsoleWindowVm.Instance.DebtorMembersPage.CancelDialogCommand.Execute();
                            break;
                        case ConsoleHeaderKind.AllFactures:
                            if (ConsoleWindowVm.Instance.ViewFacturesPage.SelectedOrder == null)
                                throw new Exception("فاکتوری انتخاب نشده است");
                            ConsoleWindowVm.Instance.ViewFacturesPage.CloseDialogCommand.Execute();
                            // When the selected order belongs to another mode, the pages are
                            // switched before cloning so the order opens in its own mode.
                            if (ConsoleWindowVm.Instance.ConsoleMode != ConsoleWindowVm.Instance.ViewFacturesPage.SelectedOrder.OrderMode)
                            {
                                SwitchConsoleMode(ConsoleWindowVm.Instance.ViewFacturesPage.SelectedOrder.OrderMode);
                            }
                            orderpage.CurrentOrder = ConsoleWindowVm.Instance.ViewFacturesPage.SelectedOrder.Clone() as OrderVm;
                            if (ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.FastFood)
                            {
                                // FastFood selects the pager again using the id stored on the
                                // order.
                                ConsoleWindowVm.Instance.Pager.SelectedPager = ConsoleWindowVm.Instance.Pager.GetPagerById(orderpage.CurrentOrder.PagerId);
                            }
                            break;
                        case ConsoleHeaderKind.TemporaryOrders:
                            if (ConsoleWindowVm.Instance.TempOrder.SelectedTempOrder == null)
                                throw new Exception("فاکتوری انتخاب نشده است");
                            ConsoleWindowVm.Instance.TempOrder.CancelDialogCommand.Execute();
                            ConsoleWindowVm.Instance.OrderPage.CurrentOrder = ConsoleWindowVm.Instance.TempOrder.SelectedTempOrder.Clone() as OrderVm;
                            // The save button state is set to false for a temporary order opened
                            // for editing.
                            ConsoleWindowVm.Instance.SetButtonSaveOrderState(false);
                            break;
                    }
                }
                else
                {
                    switch (ConsoleWindowVm.Instance.ConsoleMode)
                    {
                        case ConsoleMode.FastFood:
                            // Items are filled on the source order before the clone is made.
                            ConsoleWindowVm.Instance.ViewFacturesPage.SelectedOrder.FillOrderItemVMFromModel();

                            orderpage.CurrentOrder = ConsoleWindowVm.Instance.ViewFacturesPage.SelectedOrder.Clone() as OrderVm;
                            break;
                        case ConsoleMode.Saloon:
                            ConsoleWindowVm.Instance.SaloonPage.SelectedTable.SelectedOrder.FillOrderItemVMFromModel();

                            orderpage.CurrentOrder = ConsoleWindowVm.Instance.SaloonPage.SelectedTable.SelectedOrder.Clone() as OrderVm;
                            break;
                        case ConsoleMode.Delivery:
                            ConsoleWindowVm.Instance.DeliveryPage.SelectedOrder.FillOrderItemVMFromModel();
                            orderpage.CurrentOrder = ConsoleWindowVm.Instance.DeliveryPage.SelectedOrder.Clone() as OrderVm;
                            break;
                        default:
                            break;
                    }
                }

                // An order loaded as temporary must still have a selected temporary order.
                // Otherwise it throws after CurrentOrder has already been replaced.
                if (orderpage.CurrentOrder.IsTempOrder)
                {
                    if (ConsoleWindowVm.Instance.TempOrder.SelectedTempOrder == null)
                        throw new Exception("هیچ فاکتوری انتخاب نشده است");

                    orderpage.CurrentOrder.IsEditTempOrder = true;
                }
                else
                {
                    orderpage.CurrentOrder.IsEdit = true;

                    // Each item's parent is set to the order being edited, not the source order it
                    // was cloned from.
                    foreach (var item in orderpage.CurrentOrder.OrderItems)
                        item.OrderItemParent = orderpage.CurrentOrder;
                }

                // The state machine moves to edited before the customer monitor is refreshed.
                ConsoleWindowVm.Instance.MoveNextStateMachineEditedOrder(orderpage.CurrentOrder);

                //frmOrder showChnage in Monitor.
                customerMonitorShowInEdit(orderpage.CurrentOrder);
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, this.GetType(), System.Reflection.MethodBase.GetCurrentMethod());
                throw;
            }
        }

        private void ShowKitchenMessage(OrderPageVm orderpage)
        {
            // Edits free-text order details in a dialog built on the current order.
            var kitchenMessageVM = new KitchenMessageVm(orderpage.CurrentOrder);
            var kitchenMessage = DialogBoxHelper.ShowDialog<KitchenMessageVm>(kitchenMessageVM);
            if (kitchenMessage != null)
            {
                if (kitchenMessage.Value)
                {
                    // On OK, descriptions, name, delivery time, kitchen note, address and
                    // ready-SMS number are copied from the view-model into the model.
                    orderpage.CurrentOrder.Model.Descriptions = orderpage.CurrentOrder.Descriptions;
                    orderpage.CurrentOrder.Model.MiscellaneousMemberName = orderpage.CurrentOrder.MiscellaneousMemberName;
                    orderpage.CurrentOrder.Model.DeliverTime = orderpage.CurrentOrder.DeliveryTime;
                    orderpage.CurrentOrder.Model.KitchenDescription = orderpage.CurrentOrder.KitchenDescription;

                    orderpage.CurrentOrder.Model.Address = orderpage.CurrentOrder.Address;
                    orderpage.CurrentOrder.Model.ReadySmsNumber = orderpage.CurrentOrder.Phone;
                }
                else
                {
                    // On Cancel the same fields are copied back from the model, undoing the
                    // dialog's edits.
                    orderpage.CurrentOrder.Descriptions = orderpage.CurrentOrder.Model.Descriptions;
                    orderpage.CurrentOrder.MiscellaneousMemberName = orderpage.CurrentOrder.Model.MiscellaneousMemberName;
                    orderpage.CurrentOrder.DeliveryTime = orderpage.CurrentOrder.Model.DeliverTime;
                    orderpage.CurrentOrder.KitchenDescription = orderpage.CurrentOrder.Model.KitchenDescription;

                    orderpage.CurrentOrder.Address = orderpage.CurrentOrder.Model.Address;
                    orderpage.CurrentOrder.Phone = orderpage.CurrentOrder.Model.ReadySmsNumber;
                }

                ConsoleWindowVm.Instance.CheckOrderStateForSaveStatus();
                return;
            }
            // A closed dialog also restores from the model, and additionally restores phone id and
            // address id. It skips the save-status check.
            orderpage.CurrentOrder.Descriptions = orderpage.CurrentOrder.Model.Descriptions;
            orderpage.CurrentOrder.MiscellaneousMemberName = orderpage.CurrentOrder.Model.MiscellaneousMemberName;
            orderpage.CurrentOrder.DeliveryTime = orderpage.CurrentOrder.Model.DeliverTime;
            orderpage.CurrentOrder.KitchenDescription = orderpage.CurrentOrder.Model.KitchenDescription;

            orderpage.CurrentOrder.Phone = orderpage.CurrentOrder.Model.ReadySmsNumber;
            orderpage.CurrentOrder.PhoneId = orderpage.CurrentOrder.Model.MemberPhoneId;

            orderpage.CurrentOrder.Address = orderpage.CurrentOrder.Model.Address;
            orderpage.CurrentOrder.AddressId = orderpage.CurrentOrder.Model.MemberAddressId;

        }
        private void SelectTableCommand(OrderPageVm orderpage)
        {
            // Table selection is refused with an error while the fast-food service is shown.
            if (ConsoleWindowVm.Instance.ShowFastFoodService)
            {
                DialogBoxHelper.ShowDialog<MessageBoxVm>(
                       new MessageBoxVm(
                           "خطا",
                           new Exception("امکان اختصاص میز در این سرویس وجود ندارد."),
                           messageBoxButton: MessageBoxButton.OK,
                           image: MessageBoxImage.Error)
                   );
                return;
            }

            if (orderpage.CurrentOrder.IsEdit)
            {
                // For edited orders the change-table permission is checked before the saloon
                // dialog opens.
                orderpage.CurrentOrder.CanChangeTablePermission();
            }
            var reply = DialogBoxHelper.ShowDialog<SaloonPageVm>(ConsoleWindowVm.Instance.SaloonPage);
            if (reply != null)
            {
                if (reply.Value)
                {
                    // A table that already has orders is refused unless
                    // CanAssignManyFacturestoOneTable is set.
                    if (ConsoleWindowVm.Instance.SaloonPage.SelectedTableByUser.Orders.Count > 0 && !CurrentSettings.CanAssignManyFacturestoOneTable)
                    {
                        DialogBoxHelper.ShowDialog<MessageBoxVm>(
                           new MessageBoxVm(
                               "خطا",
                               new Exception("امکان تخصیص فاکتور به میز پر وجود ندارد."),
                               messageBoxButton: MessageBoxButton.OK,
                               image: MessageBoxImage.Error)
                       );
                        return;
                    }

                    var ok = DialogBoxHelper.ShowDialog<MessageBoxVm>(
                   new MessageBoxVm(
                       "هشدار",
                       new Exception("آیا از تغییر میز اطمینان دارید ؟ "),
                       messageBoxButton: MessageBoxButton.YesNo,
                       image: MessageBoxImage.Information)
               );
                    if (ok != null)
                    {
                        // Only after a final confirmation are the table and its id (as output id)
                        // set on the order and the save status checked again.
                        if (ok.Value)
                        {
                            orderpage.CurrentOrder.Table = ConsoleWindowVm.Instance.SaloonPage.SelectedTableByUser;
                            orderpage.CurrentOrder.OutPutId = ConsoleWindowVm.Instance.SaloonPage.SelectedTableByUser.Id;
                            ConsoleWindowVm.Instance.CheckOrderStateForSaveStatus();
                        }
                    }
                }
            }
        }
        #endregion
        #region Validation

        public static bool CanPrintInvoice(OrderPageVm orderpage)
        {
            return true;
        }

        public static bool CanPrintInvoiceA5(OrderPageVm orderpage)
        {
            // A5 printing is offered only while UseMultipleCustomerPrinters is set.
            return CurrentSettings.UseMultipleCustomerPrinters;
        }

        public static bool CanPrintKitchen(OrderPageVm orderpage)
        {
            return true;
        }

        public static bool CanSaveInvoice(OrderPageVm orderpage)
        {
            return true;
        }


        private bool CanSelectTable(OrderPageVm orderpage)
        {
            return true;
        }

        private static bool CanCommand2(OrderPageVm orderpage)
        {
            return true;
        }

        private static bool CanSelectCourierInOrderPage(OrderPageVm orderpage)
        {
            return true;
        }

        private static bool CanDeleteInvoice(OrderPageVm orderpage)
        {
            return true;
        }

        public static bool CanPrintLabel(OrderPageVm orderpage)
        {
            // Label printing is offered only while LabelPrinterIsActive is set.
            return CurrentSettings.LabelPrinterIsActive;
        }

        private static bool CanReceipt(OrderPageVm orderpage)
        {
            return true;
        }

        private static bool CanPayment(OrderPageVm orderpage)
        {
            return true;
        }

        private static bool CanReserve(OrderPageVm orderpage)
        {
            return true;
        }

        private static bool CanReserveOpenInvoice(OrderPageVm orderpage)
        {
            return true;
        }

        private static bool CanReserveEditInvoice(OrderPageVm orderpage)
        {
            return true;
        }

        private static bool CanReserveEdit(OrderPageVm orderpage)
        {
            return true;
        }

        private static bool CanReserverDelete(OrderPageVm orderpage)
        {
            return true;
        }

        private static bool CanReservePrint(OrderPageVm orderpage)
        {
            return true;
        }

        private static bool CanCreateMember(OrderPageVm orderpage)
        {
            return true;
        }

        private static bool CanSelectMember(OrderPageVm orderpage)
        {
            return true;
        }
        #endregion
        #region  Function For Getting List Of Actions

        public IEnumerable<BaseActionVm> GetAllActionsSorted()
        {
            // No ordering is applied; items come in the dictionary's enumeration order.
            return Actions.Select(s => s.Value);
        }

        public IEnumerable<BaseActionVm> GetAllActionsSortedSaloon()
        {
            // The saloon, view-facture, delivery and debtor lists each contain only the EditOrder
            // action.
            return Actions.Select(s => s.Value)
                .Where(w => w.ActionKind == ConsoleActionKind.EditOrder);
        }

        public IEnumerable<BaseActionVm> GetAllActionsSortedViewFacture()
        {
            return Actions.Select(s => s.Value)
                .Where(w => w.ActionKind == ConsoleActionKind.EditOrder);
        }

        public IEnumerable<BaseActionVm> GetAllActionsSortedDelivery()
        {

            return Actions.Select(s => s.Value)
                .Where(w => w.ActionKind == ConsoleActionKind.EditOrder);
        }
        public IEnumerable<BaseActionVm> GetAllActionsSortedDebtorMembers()
        {

            return Actions.Select(s => s.Value)
                .Where(w => w.ActionKind == ConsoleActionKind.EditOrder);
        }
        public IEnumerable<BaseActionVm> GetAllReservationActions()
        {

            // Only the two reservation-to-invoice actions are returned.
            return Actions.Where(w => w.Value.ActionKind == ConsoleActionKind.ReserveOpenInvoice
                || w.Value.ActionKind == ConsoleActionKind.ReserveEditInvoice
                ).Select(s => s.Value);
        }

        public IEnumerable<BaseActionVm> GetDisabledActionsSorted(DefaultActionVm defaultAction)
        {
            var serviceKind = ConsoleWindowVm.Instance.OrderPage?.CurrentOrder.OrderMode;

            
            // Returns the actions that can still be added to the given default action: those not
            // already among its steps and not of the excluded kinds listed. For example, if the
            // default action already has Save, Save is left out.
            return Actions.Where(w =>
                    !defaultAction.DefaultActionStep.Select(w2 => w2.Action.ActionId).Contains(w.Value.ActionId)
                    && w.Value.ActionKind != ConsoleActionKind.Reserve
                    && w.Value.ActionKind != ConsoleActionKind.ReserveOpenInvoice
                    && w.Value.ActionKind != ConsoleActionKind.ReserveEditInvoice
                    && w.Value.ActionKind != ConsoleActionKind.Receipt
                    && w.Value.ActionKind != ConsoleActionKind.Payment
                    && w.Value.ActionKind != ConsoleActionKind.SelectMember
                    && w.Value.ActionKind != ConsoleActionKind.EditOrder
                    && w.Value.ActionKind != ConsoleActionKind.Delete
                    && w.Value.ActionKind != ConsoleActionKind.Edit
                    && w.Value.ActionKind != ConsoleActionKind.Cancellation
                    && w.Value.ActionKind != ConsoleActionKind.Select_Reservation
                    && w.Value.ActionKind != ConsoleActionKind.Temporary
                    && w.Value.ActionKind != ConsoleActionKind.CreateMember
                    && w.Value.ActionKind != ConsoleActionKind.UseSecondPrice
                    && w.Value.ActionKind != ConsoleActionKind.SendSMS
                )
                .Select(s => s.Value);
        }

        public void Refresh()
        {

        }
        #endregion
        #region HelperMethod For Setting Command
        private BaseActionVm SetCommandWithConsoleActionKind(BaseActionVm action, ConsoleActionKind kind)
        {
            // Kinds without a case keep whatever command state the action view-model starts with.
            switch (kind)
            {
                case ConsoleActionKind.Save:
                    // Save and PayOff are the only kinds given a validation handler, matching the
                    // ValidatableActionVm instances created in InitializeActions.
                    action.SetCommand(SaveInvoiceCommand, ValidationSaveInvoiceCommand, CanSaveInvoice);
                    break;
                case ConsoleActionKind.Cancellation:
                    action.SetCommand(CancelOrderCommand, canCancelOrder);
                    break;
                case ConsoleActionKind.Temporary:
                    action.SetCommand(SaveTemporaryCommand, canSaveTemporary);
                    break;
                case ConsoleActionKind.PrintInvoice:
                    action.SetCommand(PrintInvoiceCommand, CanPrintInvoice);
                    break;
                case ConsoleActionKind.KitchenPrint:
                    action.SetCommand(PrintKitchenCommand, CanPrintKitchen);
                    break;
                case ConsoleActionKind.Receipt:
                    action.SetCommand(ReceiptCommand, CanReceipt);
                    break;
                case ConsoleActionKind.Payment:
                    action.SetCommand(PaymentCommand, CanPayment);
                    break;
                case ConsoleActionKind.OpenViewInvoicePanel:
                    // OpenViewInvoicePanel is bound to the cash-box opener.
                    action.SetCommand(OpenCashBoxCommand, CanOpenCashBox);
                    break;
                case ConsoleActionKind.PrintInvoiceA5:
                    action.SetCommand(PrintInvoiceA5Command, CanPrintInvoiceA5);
                    break;
                case ConsoleActionKind.Select_Courier:
                    action.SetCommand(SelectCourierInOrderPageCommand, CanSelectCourierInOrderPage);
                    break;
                case ConsoleActionKind.Delete:
                    action.SetCommand(DeleteInvoiceCommand, CanDeleteInvoice);
                    break;
                case ConsoleActionKind.PrintLabel:
                    action.SetCommand(PrintLabelCommand, CanPrintLabel);
                    break;
                case ConsoleActionKind.Reserve:
                    action.SetCommand(ReserveCommand, CanReserve);
                    break;
                case ConsoleActionKind.PayOff:
                    action.SetCommand(PayOffCommand, ValidationPayOffCommand, CanPayOff);
                    break;
                case ConsoleActionKind.EditOrder:
                    action.SetCommand(EditOrderCommand, CanEditOrder);
                    break;
                case ConsoleActionKind.KitchenMessage:
                    action.SetCommand(ShowKitchenMessage, CanShowKitchenMessage);
                    break;
                case ConsoleActionKind.Select_Table:
                    action.SetCommand(SelectTableCommand, CanSelectTable);
                    break;
                case ConsoleActionKind.ReserveOpenInvoice:
                    action.SetCommand(ReserveOpenInvoiceCommand, CanReserveOpenInvoice);
                    break;
                case ConsoleActionKind.ReserveEditInvoice:
                    action.SetCommand(ReserveEditInvoiceCommand, CanReserveEditInvoice);
                    break;
                case ConsoleActionKind.CreateMember:
                    action.SetCommand(CreateMemberCommand, CanCreateMember);
                    break;
                case ConsoleActionKind.SelectMember:
                    action.SetCommand(SelectMemberCommand, CanSelectMember);
                    break;
                case ConsoleActionKind.SelectPager:
                    action.SetCommand(SelectPagerCommand, CanSelectPager);
                    break;
                case ConsoleActionKind.UseSecondPrice:
                    action.SetCommand(UseSecondPriceCommand, CanUseSecondPrice);
                    break;
                case ConsoleActionKind.SendSMS:
                    action.SetCommand(SendSMSCommand, CanSendSMS);
                    break;

                default:
                    break;
            }
            return action;
        }
        #endregion
    }
}
