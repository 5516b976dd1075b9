/*
 * Drives the saloon table flow and hosts an OrderStateMachine for the order page. Selecting or
 * editing a table shows the order page, and its entry sends Ready so the order machine is reset
 * and run. Order success resets the order machine and passes through GoToSaloonPage; order failure
 * passes through CancelOrderStateMachine. Both restore saloon defaults and land in
 * WaitingForTableAction, whose entry shows the saloon page. The public Run and MoveNext methods
 * forward UI commands to the order machine, and some of them first restart it when it is idle or
 * finished.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.Saloon;
using Zennenex.POS.Model.Security;
using Zennenex.POS.Security.Business;
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public class TableServiceStateMachine : StateMachine<TableServiceState, TableServiceCommand>
    {
        private OrderStateMachine _orderStateMachine;

        private Dictionary<ConsoleActionKind, ActionStateMachine> _innerActionStateMachines;

        public TableServiceStateMachine(Dictionary<ConsoleActionKind, ActionStateMachine> innerActionStateMachines, List<DefaultActionStateMachine> defaultActionStateMachines)
            : base(TableServiceState.WaitingForTableAction)
        {
            // This machine's own result from the cloning helper. The original dictionary is passed
            // to OrderStateMachine, which clones it separately.
            _innerActionStateMachines = DeepClone.CloneInnerActionStateMachines(innerActionStateMachines);
            _orderStateMachine = new OrderStateMachine(innerActionStateMachines, defaultActionStateMachines);
            _orderStateMachine.StateMachineSucceeded += _orderStateMachine_StateMachineSucceeded;
            // Order failure, raised from CancelLeaveOrderPage, maps to CancelOrder, which is
            // declared only from OrderStateMachine.
            _orderStateMachine.StateMachineFailed += (s, e) => { MoveNext(TableServiceCommand.CancelOrder); };


            foreach (var innerActionStateMachine in _innerActionStateMachines)
            {
                // Failures of the table-level action machines send Fail to this machine; their
                // success is ignored.
                innerActionStateMachine.Value.StateMachineFailed += (s, e) => { MoveNext(TableServiceCommand.Fail); };
                innerActionStateMachine.Value.StateMachineSucceeded += (s, e) => { };
            }

            // Configure the StateMachine
            AddTransition(TableServiceState.WaitingForTableAction, TableServiceCommand.SelectTable, TableServiceState.GoToOrderPage);
            // Selecting and editing a table both lead to GoToOrderPage.
            AddTransition(TableServiceState.WaitingForTableAction, TableServiceCommand.EditOrder, TableServiceState.GoToOrderPage);
            AddTransition(TableServiceState.GoToOrderPage, TableServiceCommand.CancelSelectTable, TableServiceState.WaitingForTableAction);
            AddTransition(TableServiceState.GoToOrderPage, TableServiceCommand.Ready, TableServiceState.OrderStateMachine);

            AddTransition(TableServiceState.WaitingForTableAction, TableServiceCommand.OtherAction, TableServiceState.ActionStateMachine);
            AddTransition(TableServiceState.ActionStateMachine, TableServiceCommand.SelectTable, TableServiceState.WaitingForTableAction);

            AddTransition(TableServiceState.WaitingForTableAction, TableServiceCommand.SaloonEditMode, TableServiceState.WaitingForSelectMode);
            AddTransition(TableServiceState.WaitingForSelectMode, TableServiceCommand.SaloonSelectMode, TableServiceState.WaitingForTableAction);
            // ChangeTable waits for an empty table; selecting one enters SwapTables, and Return
            // goes back to waiting. These states have no entry work here.
            AddTransition(TableServiceState.WaitingForTableAction, TableServiceCommand.ChangeTable, TableServiceState.WaitingForEmptyTableSelection);
            AddTransition(TableServiceState.WaitingForEmptyTableSelection, TableServiceCommand.Return, TableServiceState.WaitingForTableAction);
            AddTransition(TableServiceState.WaitingForEmptyTableSelection, TableServiceCommand.SelectTable, TableServiceState.SwapTables);
            AddTransition(TableServiceState.SwapTables, TableServiceCommand.Return, TableServiceState.WaitingForTableAction);

            AddTransition(TableServiceState.OrderStateMachine, TableServiceCommand.OrderDone, TableServiceState.GoToSaloonPage);
            AddTransition(TableServiceState.GoToSaloonPage, TableServiceCommand.Return, TableServiceState.WaitingForTableAction);

            AddTransition(TableServiceState.OrderStateMachine, TableServiceCommand.CancelOrder, TableServiceState.CancelOrderStateMachine);
            AddTransition(TableServiceState.CancelOrderStateMachine, TableServiceCommand.SaloonSelectMode, TableServiceState.WaitingForTableAction);
        }

        /// <summary>
        /// Reset first puts the order machine back at Start. OrderDone then enters GoToSaloonPage,
        /// whose entry returns to WaitingForTableAction.
        /// </summary>
        private void _orderStateMachine_StateMachineSucceeded(object sender, EventArgs e)
        {
            _orderStateMachine.Reset();
            MoveNext(TableServiceCommand.OrderDone);
        }

        public override void InitializeInnerStateMachine(TableServiceState newState, TableServiceCommand command, params object[] parameters)
        {
            base.InitializeInnerStateMachine(newState, command, parameters);

            switch (newState)
            {
                case TableServiceState.ActionStateMachine:
                    // parameters[0] must be a ConsoleActionKind key of this machine's cloned
                    // dictionary.
                    _innerActionStateMachines[(ConsoleActionKind)parameters[0]].Reset();
                    _innerActionStateMachines[(ConsoleActionKind)parameters[0]].MoveNext(ActionCommand.Run);

                    break;
                case TableServiceState.WaitingForTableAction:
                    // Every transition into waiting shows the saloon page, including the returns
                    // from the order, cancel and swap paths.
                    ConsoleWindowVm.Instance.CurrentPage = ConsoleWindowVm.Instance.SaloonPage;
                    ConsoleWindowVm.Instance.IsSelectedOrderSaloon = true;
                    break;

                case TableServiceState.GoToOrderPage:
                    ConsoleWindowVm.Instance.CurrentPage = ConsoleWindowVm.Instance.OrderPage;
                    ConsoleWindowVm.Instance.OrderPage.ApplyOrderOptions();
                    // Ready is sent before services are disabled and the save button is turned
                    // off, so the order machine has already been reset and run when these two
                    // calls execute.
                    MoveNext(TableServiceCommand.Ready);
                    ConsoleWindowVm.Instance.ChangeIsEnableServices(false);
                    ConsoleWindowVm.Instance.SetButtonSaveOrderState(false);
                    break;

                case TableServiceState.OrderStateMachine:
                    // Reset followed by Run puts the order machine in WaitingForOrderAction
                    // wherever a previous order left it.
                    _orderStateMachine.Reset();
                    _orderStateMachine.MoveNext(OrderCommand.Run);

                    break;

                case TableServiceState.CancelOrderStateMachine:
                    ConsoleWindowVm.Instance.setDefaultPropertiesSaloon();
                    ConsoleWindowVm.Instance.ChangeIsEnableServices(true);
                    // After restoring defaults, this moves straight on to WaitingForTableAction,
                    // whose entry shows the saloon page.
                    MoveNext(TableServiceCommand.SaloonSelectMode);
                    break;

                case TableServiceState.GoToSaloonPage:
                    ConsoleWindowVm.Instance.setDefaultPropertiesSaloon();
                    ConsoleWindowVm.Instance.ChangeIsEnableServices(true);
                    // Same restore as the cancel path, then Return lands in WaitingForTableAction.
                    MoveNext(TableServiceCommand.Return);
                    break;
                case TableServiceState.WaitingForSelectMode:
                case TableServiceState.WaitingForEmptyTableSelection:
                case TableServiceState.SwapTables:
                default:
                    break;
            }
        }

        /// <summary>
        /// Restarts the order machine if it is idle or finished, then enters ActionStateMachine
        /// with the kind. From any other state the command is sent as-is.
        /// </summary>
        public void RunTableServiceActionStateMachine(ConsoleActionKind actionKind)
        {
            ResetOrderStateMachine();
            _orderStateMachine.MoveNext(OrderCommand.ActionStateMachine, actionKind);
        }

        /// <summary>
        /// Ignored while a default action is already running, so a repeated request does not
        /// restart the preset. Unlike the action path, the order machine is not restarted first.
        /// </summary>
        public void RunTableServiceDefaultActionStateMachine(int defaultActionId)
        {
            if (_orderStateMachine.CurrentState != OrderState.DefaultActionStateMachine)
            {
                _orderStateMachine.MoveNext(OrderCommand.DefaultActionStateMachine, defaultActionId);
            }
        }

        /// <summary>
        /// Start, LeaveOrderPage and CancelLeaveOrderPage declare no transition for
        /// ActionStateMachine. Reset plus Run brings the order machine to WaitingForOrderAction,
        /// where these commands are accepted.
        /// </summary>
        private void ResetOrderStateMachine()
        {
            if (_orderStateMachine.CurrentState == OrderState.Start
                || _orderStateMachine.CurrentState == OrderState.CancelLeaveOrderPage
                || _orderStateMachine.CurrentState == OrderState.LeaveOrderPage)
            {
                _orderStateMachine.Reset();
                _orderStateMachine.MoveNext(OrderCommand.Run);
            }
        }

        public void MoveNextOrderStateMachine(OrderCommand command)
        {
            _orderStateMachine.MoveNextOrderStateMachine(command);
        }

        /// <summary>
        /// Restarts the order machine first, so member selection from the saloon page works even
        /// after an order has finished.
        /// </summary>
        public void MoveNextTableServicePageMemberSelectorStateMachine(MemberSelectorCommand command)
        {
            ResetOrderStateMachine();
            _orderStateMachine.MoveNextOrderPageMemberSelectorStateMachine(command);
        }

        public void MoveNextInnerActionStateMachines(ActionCommand cmd, ConsoleActionKind consoleActionKind)
        {
            _orderStateMachine.MoveNextInnerActionStateMachines(cmd, consoleActionKind);
        }
        public void MoveNextInnerActionStateMachineToFailState()
        {
            _orderStateMachine.MoveNextInnerActionStateMachineToFailState();
        }

        /// <summary>
        /// Reports the runtime type's name.
        /// </summary>
        public override string Name
        {
            get
            {
                return GetType().Name;
            }
        }
    }
}
