using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Enums;
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    /// <summary>
    /// Delivery-view flow, as TableServiceStateMachine is for the table view: a new or edited order
    /// opens the order page and runs an OrderStateMachine; its result brings the screen back to the
    /// delivery view.
    /// </summary>
    public class DeliveryStateMachine : StateMachine<DeliveryState, DeliveryCommand>
    {
        private OrderStateMachine _orderStateMachine;

        private Dictionary<ConsoleActionKind, ActionStateMachine> _innerActionStateMachines;

        public DeliveryStateMachine(Dictionary<ConsoleActionKind, ActionStateMachine> innerActionStateMachines, List<DefaultActionStateMachine> defaultActionStateMachines)
            : base(DeliveryState.Start)
        {
            // This view's own copies of the action machines, so the handlers added below stay off
            // the caller's instances and off the order machine's copies.
            _innerActionStateMachines = DeepClone.CloneInnerActionStateMachines(innerActionStateMachines);
            // This gets the original dictionary, not the copy above. OrderStateMachine clones it
            // again, so actions run from the order page never raise this view's Fail or Return.
            _orderStateMachine = new OrderStateMachine(innerActionStateMachines, defaultActionStateMachines);
            // Reset comes first so the finished order machine does not stay in LeaveOrderPage
            // while the delivery page is shown again.
            _orderStateMachine.StateMachineSucceeded += (s, e) => { _orderStateMachine.Reset(); MoveNext(DeliveryCommand.Success); };
            // A cancelled order passes through CancelOrderStateMachine, which sends Return at
            // once. The order machine is not reset here; it is reset on the next entry to
            // OrderStateMachine.
            _orderStateMachine.StateMachineFailed += (s, e) => { MoveNext(DeliveryCommand.CancelOrder); };

            foreach (var innerActionStateMachine in _innerActionStateMachines)
            {
                // Fail has a transition only from ActionStateMachine, and Return only from
                // ActionStateMachine and CancelOrderStateMachine; from any other state they have
                // no transition.
                innerActionStateMachine.Value.StateMachineFailed += (s, e) => { MoveNext(DeliveryCommand.Fail); };
                innerActionStateMachine.Value.StateMachineSucceeded += (s, e) => { MoveNext(DeliveryCommand.Return); };
            }

            AddTransition(DeliveryState.Start, DeliveryCommand.Ready, DeliveryState.WaitingForDeliveryAction);
            AddTransition(DeliveryState.WaitingForDeliveryAction, DeliveryCommand.NewOrder, DeliveryState.OrderStateMachine);
            // EditingOrder is transient: it opens the order page and sends OrderReady on entry, so
            // an edit reaches OrderStateMachine with the page already set up.
            AddTransition(DeliveryState.WaitingForDeliveryAction, DeliveryCommand.EditOrder, DeliveryState.EditingOrder);
            AddTransition(DeliveryState.EditingOrder, DeliveryCommand.OrderReady, DeliveryState.OrderStateMachine);
            AddTransition(DeliveryState.OrderStateMachine, DeliveryCommand.Success, DeliveryState.WaitingForDeliveryAction);
            AddTransition(DeliveryState.OrderStateMachine, DeliveryCommand.CancelOrder, DeliveryState.CancelOrderStateMachine);
            AddTransition(DeliveryState.CancelOrderStateMachine, DeliveryCommand.Return, DeliveryState.WaitingForDeliveryAction);
            AddTransition(DeliveryState.WaitingForDeliveryAction, DeliveryCommand.OtherAction, DeliveryState.ActionStateMachine);
            AddTransition(DeliveryState.ActionStateMachine, DeliveryCommand.Return, DeliveryState.WaitingForDeliveryAction);
            AddTransition(DeliveryState.ActionStateMachine, DeliveryCommand.Fail, DeliveryState.WaitingForDeliveryAction);
        }

        public override void InitializeInnerStateMachine(DeliveryState newState, DeliveryCommand command, params object[] parameters)
        {
            base.InitializeInnerStateMachine(newState, command, parameters);

            switch (newState)
            {
                case DeliveryState.WaitingForDeliveryAction:
                    ConsoleWindowVm.Instance.CurrentPage = ConsoleWindowVm.Instance.DeliveryPage;
                    ConsoleWindowVm.Instance.ChangeIsEnableServices(true);
                    break;

                case DeliveryState.EditingOrder:
                    ConsoleWindowVm.Instance.CurrentPage = ConsoleWindowVm.Instance.OrderPage;
                    ConsoleWindowVm.Instance.OrderPage.ApplyOrderOptions();
                    MoveNext(DeliveryCommand.OrderReady);
                    break;

                case DeliveryState.OrderStateMachine:
                    // Only NewOrder switches the page here; EditingOrder already did it before
                    // sending OrderReady.
                    if (command == DeliveryCommand.NewOrder)
                    {
                        ConsoleWindowVm.Instance.CurrentPage = ConsoleWindowVm.Instance.OrderPage;
                        ConsoleWindowVm.Instance.OrderPage.ApplyOrderOptions();
                    }
                    // Services stay disabled until WaitingForDeliveryAction is entered again.
                    ConsoleWindowVm.Instance.ChangeIsEnableServices(false);
                    // Reset comes first because Run has a transition only from Start and
                    // LoadOrderPage, and after a cancel the machine is still in
                    // CancelLeaveOrderPage.
                    _orderStateMachine.Reset();
                    _orderStateMachine.MoveNext(OrderCommand.Run);
                    break;

                case DeliveryState.CancelOrderStateMachine:
                    MoveNext(DeliveryCommand.Return);
                    break;

                case DeliveryState.ActionStateMachine:
                    // parameters[0] must be a ConsoleActionKind sent with OtherAction and a key of
                    // this view's copies, or the cast or the indexer throws.
                    _innerActionStateMachines[(ConsoleActionKind)parameters[0]].Reset();
                    _innerActionStateMachines[(ConsoleActionKind)parameters[0]].MoveNext(ActionCommand.Run);
                    break;
            }
        }

        /// <summary>
        /// Actions run inside the order machine, as on the table view.
        /// </summary>
        public void RunDeliveryActionStateMachine(ConsoleActionKind actionKind)
        {
            // The order machine takes ActionStateMachine only from WaitingForOrderAction, so a
            // stopped machine is brought back there first.
            ResetOrderStateMachine();
            _orderStateMachine.MoveNext(OrderCommand.ActionStateMachine, actionKind);
        }

        public void RunDeliveryDefaultActionStateMachine(int defaultActionId)
        {
            // Ignored while a preset already runs, so a second trigger cannot restart it midway.
            if (_orderStateMachine.CurrentState != OrderState.DefaultActionStateMachine)
            {
                _orderStateMachine.MoveNext(OrderCommand.DefaultActionStateMachine, defaultActionId);
            }
        }

        private void ResetOrderStateMachine()
        {
            // Start and the two leave-page states take no action or member command, so only they
            // are reset and run; any other state keeps the order in progress.
            if (_orderStateMachine.CurrentState == OrderState.Start
                || _orderStateMachine.CurrentState == OrderState.CancelLeaveOrderPage
                || _orderStateMachine.CurrentState == OrderState.LeaveOrderPage)
            {
                _orderStateMachine.Reset();
                _orderStateMachine.MoveNext(OrderCommand.Run);
            }
        }

        /// <summary>
        /// Back to waiting on the delivery view, with a fresh order machine, without showing the
        /// delivery page (an edit goes straight on to the order page).
        /// </summary>
        public void DeliveryStateMachineReset()
        {
            _orderStateMachine.Reset();
            CurrentState = DeliveryState.WaitingForDeliveryAction;
        }

        /// <summary>
        /// These forward to the order machine, so its cloned action machines get the commands, not
        /// this view's copies.
        /// </summary>
        public void SetInnerActionStateMachine(ConsoleActionKind consoleActionKind)
        {
            _orderStateMachine.SetInnerActionStateMachine(consoleActionKind);
        }

        public void MoveNextActionStateMachineToInnerStateMachineState()
        {
            _orderStateMachine.MoveNextActionStateMachineToInnerStateMachineState();
        }

        public void MoveNextOrderStateMachine(OrderCommand command)
        {
            _orderStateMachine.MoveNextOrderStateMachine(command);
        }

        public void MoveNextDeliveryPageMemberSelectorStateMachine(MemberSelectorCommand command)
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

        public override string Name
        {
            get { return GetType().Name; }
        }
    }
}
