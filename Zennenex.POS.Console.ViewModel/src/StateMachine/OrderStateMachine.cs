/*
 * Drives the order page. From WaitingForOrderAction it hands control to an inner machine: the
 * ActionStateMachine for a ConsoleActionKind, a DefaultActionStateMachine chosen by id, or the
 * member selector. It then moves on when that machine raises its Succeeded or Failed event. The
 * constructor declares the transitions, and InitializeInnerStateMachine does each state's entry
 * work; several entries call MoveNext again, so one command can pass through several states.
 * Reaching LeaveOrderPage raises this machine's success and CancelLeaveOrderPage raises its
 * failure. The public MoveNext helpers route UI commands to whichever inner machine CurrentState
 * points to.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public class OrderStateMachine : StateMachine<OrderState, OrderCommand>
    {
        /// <summary>
        /// Holds what DeepClone.CloneInnerActionStateMachines returns for the passed dictionary.
        /// The handlers below are attached to these entries, and the per-kind lookups all read from
        /// here.
        /// </summary>
        private Dictionary<ConsoleActionKind, ActionStateMachine> _actionStateMachines;
        /// <summary>
        /// Stored as passed in, without the cloning applied to the action machines, so the handlers
        /// below are attached to the caller's instances.
        /// </summary>
        private List<DefaultActionStateMachine> _defaultActionStateMachines;

        private MemberSelectorStateMachine _memberSelectorStateMachine;

        public OrderStateMachine(Dictionary<ConsoleActionKind, ActionStateMachine> innerActionStateMachines, List<DefaultActionStateMachine> defaultActionStateMachines)
            : base(OrderState.Start)
        {
            _actionStateMachines = DeepClone.CloneInnerActionStateMachines(innerActionStateMachines);
            _defaultActionStateMachines = defaultActionStateMachines;

            _memberSelectorStateMachine = new MemberSelectorStateMachine();
            // When member selection succeeds, this machine receives MemberReady. From
            // MemberSelectorStateMachine that command returns to WaitingForOrderAction.
            _memberSelectorStateMachine.StateMachineSucceeded += (s, e) => { MoveNext(OrderCommand.MemberReady); };

            foreach (var actionStateMachine in _actionStateMachines)
            {
                // foreach gives each iteration its own variable, so every handler sees the Key of
                // the entry it was attached to.
                actionStateMachine.Value.StateMachineFailed += (s, e) => { MoveNext(OrderCommand.Fail); };
                actionStateMachine.Value.StateMachineSucceeded += (s, e) => // on succesful action finished
                {
                    // should be called leaveOrderPage
                    if (actionStateMachine.Key == ConsoleActionKind.Kabab || actionStateMachine.Key == ConsoleActionKind.Grill ||
                        actionStateMachine.Key == ConsoleActionKind.Fry || actionStateMachine.Key == ConsoleActionKind.Delivery
                        || actionStateMachine.Key == ConsoleActionKind.Menu)
                    {

                        // Kabab, Grill, Fry, Delivery and Menu finish the order. Success takes
                        // ActionStateMachine to LeaveOrderPage, whose entry raises this machine's
                        // success.
                        MoveNext(OrderCommand.Success);
                    }
                    else if (actionStateMachine.Key != ConsoleActionKind.BillReturn && actionStateMachine.Key != ConsoleActionKind.BigAmountReturn && actionStateMachine.Key != ConsoleActionKind.PrintFactorAfterTotal
                                && actionStateMachine.Key != ConsoleActionKind.Request && actionStateMachine.Key != ConsoleActionKind.InformationBalance)
                    {
                        // Every other kind returns to WaitingForOrderAction via OtherAction.
                        // BillReturn, BigAmountReturn, PrintFactorAfterTotal, Request and
                        // InformationBalance send no command at all, so the machine stays where it
                        // is.
                        MoveNext(OrderCommand.OtherAction);
                    }
                };
            }

            foreach (var item in _defaultActionStateMachines)
            {
                item.StateMachineFailed += (s, e) => { MoveNext(OrderCommand.Fail); };
                // A default action that succeeds ends the order: DefaultActionStateMachine goes to
                // LeaveOrderPage. A failure goes back to WaitingForOrderAction.
                item.StateMachineSucceeded += (s, e) => { MoveNext(OrderCommand.Success); };
            }

            // Configure the StateMachine
            AddTransition(OrderState.Start, OrderCommand.Run, OrderState.WaitingForOrderAction);

            // Action path: ActionStateMachine is left via Success to LeaveOrderPage, or via Fail
            // or OtherAction back to waiting.
            AddTransition(OrderState.WaitingForOrderAction, OrderCommand.ActionStateMachine, OrderState.ActionStateMachine);
            AddTransition(OrderState.ActionStateMachine, OrderCommand.Success, OrderState.LeaveOrderPage);
            AddTransition(OrderState.ActionStateMachine, OrderCommand.Fail, OrderState.WaitingForOrderAction);
            AddTransition(OrderState.ActionStateMachine, OrderCommand.OtherAction, OrderState.WaitingForOrderAction);

            AddTransition(OrderState.WaitingForOrderAction, OrderCommand.DefaultActionStateMachine, OrderState.DefaultActionStateMachine);
            AddTransition(OrderState.DefaultActionStateMachine, OrderCommand.Fail, OrderState.WaitingForOrderAction);
            AddTransition(OrderState.DefaultActionStateMachine, OrderCommand.Success, OrderState.LeaveOrderPage);

            // going from actionStateMachine to cancelOrderState
            AddTransition(OrderState.ActionStateMachine, OrderCommand.Cancel, OrderState.CancelOrderAction);
            AddTransition(OrderState.CancelOrderAction, OrderCommand.Success, OrderState.CancelLeaveOrderPage);
            // MemberReady both enters and leaves MemberSelectorStateMachine. The entry code sends
            // the second MemberReady itself, so one call passes straight through back to
            // WaitingForOrderAction.
            AddTransition(OrderState.WaitingForOrderAction, OrderCommand.MemberReady, OrderState.MemberSelectorStateMachine);
            AddTransition(OrderState.MemberSelectorStateMachine, OrderCommand.MemberReady, OrderState.WaitingForOrderAction);

            // Deselect from CreateOrder StateMachine
            AddTransition(OrderState.WaitingForOrderAction, OrderCommand.DeselectMember, OrderState.MemberSelectorStateMachine);
            // DeselectMember is also accepted after the order has ended, either way, so member
            // selection can restart from a finished order.
            AddTransition(OrderState.CancelLeaveOrderPage, OrderCommand.DeselectMember, OrderState.MemberSelectorStateMachine);
            AddTransition(OrderState.LeaveOrderPage, OrderCommand.DeselectMember, OrderState.MemberSelectorStateMachine);

            // GoToOrderPage from Start enters LoadOrderPage. Its entry code shows the order page
            // and sends Run, ending in WaitingForOrderAction.
            AddTransition(OrderState.Start, OrderCommand.GoToOrderPage, OrderState.LoadOrderPage);
            AddTransition(OrderState.LoadOrderPage, OrderCommand.Run, OrderState.WaitingForOrderAction);

            // member selector
            AddTransition(OrderState.ActionStateMachine, OrderCommand.MemberReady, OrderState.MemberSelectorStateMachine);
            AddTransition(OrderState.ActionStateMachine, OrderCommand.DeselectMember, OrderState.MemberSelectorStateMachine);

            // close window
            AddTransition(OrderState.WaitingForOrderAction, OrderCommand.Success, OrderState.LeaveOrderPage);
            // Fail while waiting goes to NotLeaveOrderPage, whose entry immediately sends Fail
            // again, so the machine ends back in WaitingForOrderAction.
            AddTransition(OrderState.WaitingForOrderAction, OrderCommand.Fail, OrderState.NotLeaveOrderPage);
            AddTransition(OrderState.NotLeaveOrderPage, OrderCommand.Fail, OrderState.WaitingForOrderAction);
        }

        /// <summary>
        /// Does the entry work for newState. The parameters are the extra values given to MoveNext;
        /// for example, TableServiceStateMachine passes a ConsoleActionKind or a default action id
        /// as the first one.
        /// </summary>
        public override void InitializeInnerStateMachine(OrderState newState, OrderCommand command, params object[] parameters)
        {
            base.InitializeInnerStateMachine(newState, command, parameters);

            switch (newState)
            {
                case OrderState.ActionStateMachine:
                    // parameters[0] must be a ConsoleActionKind key of the dictionary, or the
                    // indexer throws KeyNotFoundException. The chosen machine is remembered for
                    // the helpers below, then reset and started with Run.
                    _tempActionStateMachine = _actionStateMachines[(ConsoleActionKind)parameters[0]];
                    _actionStateMachines[(ConsoleActionKind)parameters[0]].Reset();
                    _actionStateMachines[(ConsoleActionKind)parameters[0]].MoveNext(ActionCommand.Run);
                    break;
                case OrderState.DefaultActionStateMachine:
                    // Without parameters, the id and machine from the previous entry are kept, so
                    // re-entering runs the last default action again.
                    if (parameters.Any())
                    {
                        ConsoleDefaultActionId = (int)parameters[0];
                        innerDefaultActionStateMachine = _defaultActionStateMachines.FirstOrDefault(f => f.ConsoleDefaultActionId == ConsoleDefaultActionId);
                    }

                    // A failed lookup or a preset with zero steps shows a warning and sends Fail,
                    // which returns to WaitingForOrderAction.
                    if (innerDefaultActionStateMachine == null || innerDefaultActionStateMachine.CountStepDefaultAction == 0)
                    {
                        var exc = new Exception("هیچ عملیات پیش فرضی تعریف نشده است");
                        FailDefaultActionStateMachineAndShowException(exc);
                    }
                    else
                    {
                        // Shares this machine's member selector with the preset by reference
                        // before resetting and starting it.
                        innerDefaultActionStateMachine.SetMemberSelectorStateMachine(ref _memberSelectorStateMachine);

                        innerDefaultActionStateMachine.Reset();
                        innerDefaultActionStateMachine.MoveNext(DefaultActionCommand.Run);
                    }

                    // Set to the running preset's id after each entry, so a later
                    // GetInnerDefaultActionStateMachine finds the preset now running.
                    ConsoleDefaultActionId = innerDefaultActionStateMachine?.ConsoleDefaultActionId;
                    break;

                // Raises this machine's success event. TableServiceStateMachine handles it by
                // resetting this machine and moving to OrderDone.
                case OrderState.LeaveOrderPage:
                    OnStateMachineSucceeded(this);
                    break;

                case OrderState.CancelLeaveOrderPage:
                    OnStateMachineFailed(this);
                    break;

                case OrderState.MemberSelectorStateMachine: // when we are in orderPage, this state machine was called - MemberSelector
                    _memberSelectorStateMachine.Reset();
                    _memberSelectorStateMachine.MoveNext(MemberSelectorCommand.Run);

                    // move order state machine to member ready state
                    MoveNext(OrderCommand.MemberReady);
                    break;

                case OrderState.LoadOrderPage:
                    // Switches the window to the order page, then Run moves on to
                    // WaitingForOrderAction.
                    ConsoleWindowVm.Instance.CurrentPage = ConsoleWindowVm.Instance.OrderPage;
                    MoveNext(OrderCommand.Run);
                    break;

                case OrderState.NotLeaveOrderPage:
                    MoveNext(OrderCommand.Fail);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Default action machine chosen on the latest entry into DefaultActionStateMachine. It
        /// stays set afterwards, and some helpers below use it directly while in that state.
        /// </summary>
        private DefaultActionStateMachine innerDefaultActionStateMachine;

        /// <summary>
        /// Id of that running preset, or null when none was found.
        /// </summary>
        private int? ConsoleDefaultActionId;

        /// <summary>
        /// Shows the message in a dialog first, then sends Fail. From DefaultActionStateMachine
        /// that returns to WaitingForOrderAction.
        /// </summary>
        private void FailDefaultActionStateMachineAndShowException(Exception ex)
        {
            DialogBoxHelper.ShowDialog(new MessageBoxVm("هشدار", ex, MessageBoxButton.OK, MessageBoxImage.Information));
            MoveNext(OrderCommand.Fail);
        }


        /// <summary>
        /// In default-action mode the command goes to the preset found by id, and consoleActionKind
        /// is ignored. Otherwise the kind's machine is reset before the command unless the command
        /// is Fail, so Fail lands on its current state rather than on a fresh one.
        /// </summary>
        public void MoveNextInnerActionStateMachines(ActionCommand cmd, ConsoleActionKind consoleActionKind)
        {
            if (CurrentState == OrderState.DefaultActionStateMachine)
            {
                var innerDefaultActionStateMachine = GetInnerDefaultActionStateMachine();
                if (innerDefaultActionStateMachine != null)
                {
                    innerDefaultActionStateMachine.MoveNextInnerActionStateMachines(cmd);
                }
            }
            else
            {
                if (cmd != ActionCommand.Fail)
                {
                    // The kind must be in the dictionary: a missing key gives a default pair whose
                    // Value is null.
                    _actionStateMachines.FirstOrDefault(w => w.Key == consoleActionKind).Value.Reset();
                }
                _actionStateMachines.FirstOrDefault(w => w.Key == consoleActionKind).Value.MoveNext(cmd);
            }

        }

        /// <summary>
        /// Looks the preset up again by ConsoleDefaultActionId rather than reading the field. On a
        /// miss it reports the error and sends Fail before returning null, so callers only need a
        /// null check.
        /// </summary>
        private DefaultActionStateMachine GetInnerDefaultActionStateMachine()
        {
            DefaultActionStateMachine innerDefaultActionStateMachine = null;
            if (ConsoleDefaultActionId.HasValue)
            {
                innerDefaultActionStateMachine = _defaultActionStateMachines.FirstOrDefault(f => f.ConsoleDefaultActionId == ConsoleDefaultActionId);
            }

            if (innerDefaultActionStateMachine == null)
            {
                var exc = new Exception("خطا در انتخاب کلید جادوگر");
                FailDefaultActionStateMachineAndShowException(exc);
                return null;
            }

            return innerDefaultActionStateMachine;
        }

        /// <summary>
        /// Action machine entered most recently through ActionStateMachine. It is null until the
        /// first such entry, and the non-default branches below dereference it.
        /// </summary>
        private ActionStateMachine _tempActionStateMachine;
        /// <summary>
        /// Nests the action machine for consoleActionKind inside the running outer machine: inside
        /// the preset in default-action mode, otherwise inside the last entered action machine.
        /// </summary>
        public void SetInnerActionStateMachine(ConsoleActionKind consoleActionKind)
        {
            if (CurrentState == OrderState.DefaultActionStateMachine)
            {
                innerDefaultActionStateMachine.SetInnerActionStateMachine(_actionStateMachines[consoleActionKind]);
            }
            else
            {
                _tempActionStateMachine.innerActionStateMachine = _actionStateMachines[consoleActionKind];
            }
        }

        /// <summary>
        /// Moves the outer machine to its InnerStateMachine state, normally after
        /// SetInnerActionStateMachine has chosen the nested machine.
        /// </summary>
        public void MoveNextActionStateMachineToInnerStateMachineState()
        {
            if (CurrentState == OrderState.DefaultActionStateMachine)
            {
                innerDefaultActionStateMachine.MoveNextInnerActionStateMachines(ActionCommand.InnerStateMachine);
            }
            else
            {
                _tempActionStateMachine.MoveNext(ActionCommand.InnerStateMachine);
            }
        }

        /// <summary>
        /// Fails the nested machine when one is set, then the outer one. In default-action mode the
        /// preset handles both.
        /// </summary>
        public void MoveNextInnerActionStateMachineToFailState()
        {
            if (CurrentState == OrderState.DefaultActionStateMachine)
            {
                innerDefaultActionStateMachine.MoveNextInnerActionStateMachines(ActionCommand.Fail);
            }
            else
            {
                if (_tempActionStateMachine.innerActionStateMachine != null)
                {
                    _tempActionStateMachine.innerActionStateMachine.MoveNext(ActionCommand.Fail);
                }

                MoveNextActionStateMachineToFailState();
            }
        }

        private void MoveNextActionStateMachineToFailState()
        {
            // Skips the command when the machine is already in Fail, so a repeated call sends Fail
            // only once.
            if (_tempActionStateMachine.CurrentState != ActionState.Fail)
            {
                _tempActionStateMachine.MoveNext(ActionCommand.Fail);
            }
        }

        /// <summary>
        /// In default-action mode, command is ignored and the preset receives MemberReady.
        /// Otherwise, when the selector is waiting, this machine first moves on MemberReady; for
        /// example, from WaitingForOrderAction that passes through MemberSelectorStateMachine,
        /// which resets and runs the selector. After that, the command reaches the selector.
        /// </summary>
        public void MoveNextOrderPageMemberSelectorStateMachine(MemberSelectorCommand command)
        {
            if (CurrentState == OrderState.DefaultActionStateMachine)
            {
                var innerDefaultActionStateMachine = GetInnerDefaultActionStateMachine();
                if (innerDefaultActionStateMachine != null)
                {
                    innerDefaultActionStateMachine.MoveNext(DefaultActionCommand.MemberReady);
                }
            }
            else
            {
                if (_memberSelectorStateMachine.CurrentState == MemberSelectorState.WaitingForMemberAction)
                {
                    // move orderStateMachine
                    MoveNext(OrderCommand.MemberReady);
                }

                // move member selector stateMachine
                _memberSelectorStateMachine.MoveNext(command);
            }
        }

        /// <summary>
        /// Fail is passed on only while an action machine runs, which returns to
        /// WaitingForOrderAction. Every other command is passed through, so a Fail sent through
        /// here while waiting never reaches NotLeaveOrderPage.
        /// </summary>
        public void MoveNextOrderStateMachine(OrderCommand command)
        {
            if (command == OrderCommand.Fail && CurrentState == OrderState.ActionStateMachine)
            {
                //when command fail like the facter total, then leave to orderState
                MoveNext(command);
            }
            else if (command != OrderCommand.Fail)
            {
                MoveNext(command);
            }
        }

        /// <summary>
        /// Reports the runtime type's name, so a subclass reports its own name.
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
