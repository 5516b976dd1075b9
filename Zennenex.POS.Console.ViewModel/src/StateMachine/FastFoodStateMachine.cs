/*
 * Drives the fast-food order screen as an outer state machine that starts and coordinates three
 * kinds of inner machines: per-kind action machines, default-action sequences looked up by id, and
 * a member selector. The public Run and MoveNext methods turn console requests into outer
 * commands. The per-state work in InitializeInnerStateMachine resets and starts the matching inner
 * machine. Inner machines report back through their Succeeded and Failed events, which the
 * constructor maps to Success, OtherAction, Fail or MemberReady, mostly bringing the outer machine
 * back to WaitingForOrderAction. The current order lives on the shared ConsoleWindowVm singleton
 * and is replaced by an empty one at Start and in Successfully.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Entity;
using Zennenex.POS.Security.Business;
using Zennenex.POS.SettingController.Business;
using Zennenex.POS.Console.ViewModel.StateMachine;

namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    /// <summary>
    /// The constructor subscribes to every inner machine it receives, so an inner machine handed to
    /// two instances would drive both of them with its results.
    /// </summary>
    internal class FastFoodStateMachine: StateMachine<FastFoodState, FastFoodCommand>
    {
        #region Fields

        
        /// <summary>
        /// RunFastFoodStateMachine's kind must be a key here, because the ActionStateMachine state
        /// indexes this dictionary directly and throws KeyNotFoundException for a missing kind.
        /// </summary>
        Dictionary<ConsoleActionKind, ActionStateMachine> _innerActionStateMachines;
        /// <summary>
        /// Matched by ConsoleDefaultActionId with FirstOrDefault, so if two sequences share an id
        /// only the first one is ever run.
        /// </summary>
        List<DefaultActionStateMachine> _innerDefaultActionStateMachines;
        public  MemberSelectorStateMachine _memberSelectorStateMachine;
        /// <summary>
        /// Id of the default sequence started most recently, or null if the last lookup found none.
        /// GetInnerDefaultActionStateMachine relies on it to route commands.
        /// </summary>
        private int? ConsoleDefaultActionId = null;
        #endregion Fields

        #region Constructor

        public FastFoodStateMachine(Dictionary<ConsoleActionKind, ActionStateMachine> innerActionStateMachines, List<DefaultActionStateMachine> defaultActionStateMachines) : base(FastFoodState.Start)
        {
            _innerActionStateMachines = innerActionStateMachines;
            _innerDefaultActionStateMachines = defaultActionStateMachines;
            _memberSelectorStateMachine = new MemberSelectorStateMachine();
            // When the selector finishes, MemberReady moves the outer machine into
            // MemberSelectorStateMachine, which restarts the selector and returns to
            // WaitingForOrderAction, so the selector is immediately ready for the next selection.
            _memberSelectorStateMachine.StateMachineSucceeded += (s, e) => { MoveNext(FastFoodCommand.MemberReady); };

            foreach (var actionStateMachine in _innerActionStateMachines)
            {
                // Each handler captures its own loop variable, since C# 5 and later create a fresh
                // foreach variable per iteration, so the Key test below sees the kind of the
                // machine that raised the event.
                actionStateMachine.Value.StateMachineFailed += (s, e) => MoveNext(FastFoodCommand.Fail);
                actionStateMachine.Value.StateMachineSucceeded += (s, e) =>
                {
                    // Cash, Pos, Visa, Shop and Card send Success, which ends the order via
                    // Successfully. The listed Add-style kinds send OtherAction, which returns to
                    // WaitingForOrderAction with the order kept. Any other kind sends nothing, and
                    // the outer machine stays in its action state.
                    if (actionStateMachine.Key == ConsoleActionKind.Cash || actionStateMachine.Key == ConsoleActionKind.Pos || actionStateMachine.Key == ConsoleActionKind.Visa || actionStateMachine.Key == ConsoleActionKind.Shop || actionStateMachine.Key == ConsoleActionKind.Card)
                        MoveNext(FastFoodCommand.Success);
                    else if (actionStateMachine.Key == ConsoleActionKind.Add || actionStateMachine.Key == ConsoleActionKind.AddV2 || actionStateMachine.Key == ConsoleActionKind.AddToMemberContractUsage || actionStateMachine.Key == ConsoleActionKind.ClassFarm || actionStateMachine.Key == ConsoleActionKind.Call || actionStateMachine.Key == ConsoleActionKind.OrderAfter || actionStateMachine.Key == ConsoleActionKind.OrderBefore || actionStateMachine.Key == ConsoleActionKind.Parked)
                        MoveNext(FastFoodCommand.OtherAction);
                };
            
            }
            foreach (DefaultActionStateMachine defaultActionStateMachine in _innerDefaultActionStateMachines)
            {
                // Default sequences have no OtherAction path: success always completes the order
                // and failure returns to waiting.
                defaultActionStateMachine.StateMachineFailed += (s, e) => MoveNext(FastFoodCommand.Fail);
                defaultActionStateMachine.StateMachineSucceeded += (s, e) => MoveNext(FastFoodCommand.Success);
            }


            // Only Run leaves Start. Every other entry to WaitingForOrderAction goes through one
            // of the transitions below.
            AddTransition(FastFoodState.Start, FastFoodCommand.Run, FastFoodState.WaitingForOrderAction);
            //ActionStateMachineTransision
            AddTransition(FastFoodState.WaitingForOrderAction, FastFoodCommand.ActionStateMachine, FastFoodState.ActionStateMachine);
            AddTransition(FastFoodState.ActionStateMachine, FastFoodCommand.Success, FastFoodState.Successfully);
            // A failed action returns to waiting without clearing the order, so the operator can
            // retry or pick another action.
            AddTransition(FastFoodState.ActionStateMachine, FastFoodCommand.Fail, FastFoodState.WaitingForOrderAction);
            AddTransition(FastFoodState.ActionStateMachine, FastFoodCommand.OtherAction, FastFoodState.WaitingForOrderAction);
            //DefaultActionStateMachineTransision
            AddTransition(FastFoodState.WaitingForOrderAction, FastFoodCommand.DefaultActionStateMachine, FastFoodState.DefaultActionStateMachine);
            AddTransition(FastFoodState.DefaultActionStateMachine, FastFoodCommand.Fail, FastFoodState.WaitingForOrderAction);
            AddTransition(FastFoodState.DefaultActionStateMachine, FastFoodCommand.Success, FastFoodState.Successfully);
            //CancelOrderActionTransision
            AddTransition(FastFoodState.ActionStateMachine, FastFoodCommand.Cancel, FastFoodState.CancelOrderAction);
            // CancelLeaveOrderPage has no Run transition of its own. RunFastFoodStateMachine
            // resets from it instead, and otherwise only DeselectMember leaves it.
            AddTransition(FastFoodState.CancelOrderAction, FastFoodCommand.Success, FastFoodState.CancelLeaveOrderPage);
            //MemberSelectorStateMachineTransision
            AddTransition(FastFoodState.WaitingForOrderAction, FastFoodCommand.MemberReady, FastFoodState.MemberSelectorStateMachine);
            AddTransition(FastFoodState.MemberSelectorStateMachine, FastFoodCommand.MemberReady, FastFoodState.WaitingForOrderAction);
            AddTransition(FastFoodState.WaitingForOrderAction, FastFoodCommand.DeselectMember, FastFoodState.MemberSelectorStateMachine);
            AddTransition(FastFoodState.CancelLeaveOrderPage, FastFoodCommand.DeselectMember, FastFoodState.MemberSelectorStateMachine);
            AddTransition(FastFoodState.LeaveOrderPage, FastFoodCommand.DeselectMember, FastFoodState.MemberSelectorStateMachine);
            // Starting an action while another is active goes to NestedActionStateMachine, which
            // starts the new kind's machine. The first machine is not reset by this transition.
            AddTransition(FastFoodState.ActionStateMachine, FastFoodCommand.ActionStateMachine, FastFoodState.NestedActionStateMachine);
            AddTransition(FastFoodState.NestedActionStateMachine, FastFoodCommand.OtherAction, FastFoodState.WaitingForOrderAction);
            AddTransition(FastFoodState.NestedActionStateMachine, FastFoodCommand.Success, FastFoodState.Successfully);
            AddTransition(FastFoodState.NestedActionStateMachine, FastFoodCommand.Fail, FastFoodState.WaitingForOrderAction);
            AddTransition(FastFoodState.NestedActionStateMachine, FastFoodCommand.Cancel, FastFoodState.CancelOrderAction);
            // Member commands are accepted during an action too. The selector state then lands in
            // WaitingForOrderAction, which abandons the action state.
            AddTransition(FastFoodState.ActionStateMachine, FastFoodCommand.MemberReady, FastFoodState.MemberSelectorStateMachine);
            AddTransition(FastFoodState.NestedActionStateMachine, FastFoodCommand.MemberReady, FastFoodState.MemberSelectorStateMachine);
            AddTransition(FastFoodState.ActionStateMachine, FastFoodCommand.DeselectMember, FastFoodState.MemberSelectorStateMachine);
            AddTransition(FastFoodState.NestedActionStateMachine, FastFoodCommand.DeselectMember, FastFoodState.MemberSelectorStateMachine);

            // Successfully has no resting role: entering it sends Success straight away, so the
            // machine ends up in WaitingForOrderAction with a fresh order.
            AddTransition(FastFoodState.Successfully, FastFoodCommand.Success, FastFoodState.WaitingForOrderAction);
         
        }

        #endregion Constructor

        #region Properties

        public override string Name
        {
            // Returns the runtime type name, so a derived class would report its own name.
            get { return this.GetType().Name; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Performs the work for newState after the base step. Several cases call MoveNext again
        /// from inside this method, so one external command can pass through more than one state
        /// before returning.
        /// </summary>
        public override void InitializeInnerStateMachine(FastFoodState newState, FastFoodCommand command, params object[] parameters)
        {
            base.InitializeInnerStateMachine(newState, command, parameters);
            switch (newState)
            {
                case FastFoodState.Start:
                    // Starts each run with an empty fast-food order on the shared order page.
                    ConsoleWindowVm.Instance.OrderPage.CurrentOrder = OrderVm.CreateEmptyOrderVm(ConsoleMode.FastFood);
                    break;
                case FastFoodState.WaitingForOrderAction:
                    // Refreshes the order page in this order: show the page, apply the selected
                    // order, apply options, update save status, then the total-price label.
                    ConsoleWindowVm.Instance.CurrentPage = ConsoleWindowVm.Instance.OrderPage;
                    ConsoleWindowVm.Instance.ApplySelectedOrderFastFood();
                    ConsoleWindowVm.Instance.OrderPage.ApplyOrderOptions();
                    ConsoleWindowVm.Instance.CheckOrderStateForSaveStatus();
                    ConsoleWindowVm.Instance.OrderPage.SetTotalPriceLable();

                    
                    break;
                case FastFoodState.ActionStateMachine:
                case FastFoodState.NestedActionStateMachine:
                    // parameters[0] must be the ConsoleActionKind passed with the
                    // ActionStateMachine command. Reset comes before Run so a machine used in an
                    // earlier action starts over.
                    _innerActionStateMachines[(ConsoleActionKind)parameters[0]].Reset();
                    _innerActionStateMachines[(ConsoleActionKind)parameters[0]].MoveNext(ActionCommand.Run);
                    break;
                case FastFoodState.DefaultActionStateMachine:
                    DefaultActionStateMachine consoleDefaultActionStateMachine = null;
                    // Without parameters no sequence is looked up, so the error branch below is
                    // taken.
                    if (parameters.Any())
                    {
                        ConsoleDefaultActionId = (int)parameters[0];
                        consoleDefaultActionStateMachine = _innerDefaultActionStateMachines.FirstOrDefault(f => f.ConsoleDefaultActionId == ConsoleDefaultActionId);

                    }
                    // A missing id or a sequence with zero steps shows a warning and sends Fail,
                    // which returns to WaitingForOrderAction.
                    if (consoleDefaultActionStateMachine == null || consoleDefaultActionStateMachine.CountStepDefaultAction == 0)
                    {
                        var ex = new Exception("هیچ عملیات پیش فرضی تعریف نشده است");
                        FailDefaultActionStateMachineAndShowException(ex);
                    }
                    else
                    {
                        consoleDefaultActionStateMachine.Reset();
                        consoleDefaultActionStateMachine.MoveNext(DefaultActionCommand.Run);
                    }
                    // Set to the running sequence's id after the start attempt, so a later
                    // GetInnerDefaultActionStateMachine finds the sequence now running.
                    ConsoleDefaultActionId = consoleDefaultActionStateMachine?.ConsoleDefaultActionId;
                    break;
                case FastFoodState.MemberSelectorStateMachine:
                    _memberSelectorStateMachine.Reset();
                    _memberSelectorStateMachine.MoveNext(MemberSelectorCommand.Run);
                    // The selector is now waiting for a selection, and MemberReady immediately
                    // returns the outer machine to WaitingForOrderAction. Only the selector keeps
                    // its waiting state.
                    MoveNext(FastFoodCommand.MemberReady);
                    break;
                case FastFoodState.Successfully:
                    ConsoleWindowVm.Instance.OrderPage.CurrentOrder = OrderVm.CreateEmptyOrderVm(ConsoleMode.FastFood);
                    // Sends Success, whose transition from Successfully leads back to
                    // WaitingForOrderAction.
                    MoveNext(FastFoodCommand.Success);
                    break;
                // These states need no setup. They are left through DeselectMember or by the Reset
                // in RunFastFoodStateMachine.
                case FastFoodState.LeaveOrderPage:
                    break;
                case FastFoodState.CancelOrderAction:
                    break;
                case FastFoodState.CancelLeaveOrderPage:
                    break;
            }
        }
        /// <summary>
        /// Shows the exception in a modal OK dialog first, then sends Fail. The caller is expected
        /// to be in DefaultActionStateMachine, whose Fail leads to WaitingForOrderAction.
        /// </summary>
        private void FailDefaultActionStateMachineAndShowException(Exception ex)
        {
            // Show Dialog
            DialogBoxHelper.ShowDialog(new MessageBoxVm("هشدار", ex, MessageBoxButton.OK, MessageBoxImage.Information));

            // Fail command
            MoveNext(FastFoodCommand.Fail);
        }
        public void RunFastFoodStateMachine(ConsoleActionKind actionKind)
        {
            // These three states have no ActionStateMachine transition, so the machine is reset
            // and run into WaitingForOrderAction first. From Start, for example, this becomes Run,
            // then ActionStateMachine.
            if (CurrentState == FastFoodState.Start || CurrentState == FastFoodState.CancelLeaveOrderPage || CurrentState == FastFoodState.LeaveOrderPage)
            {
                Reset();
                MoveNext(FastFoodCommand.Run);
            }
            // From WaitingForOrderAction this enters ActionStateMachine. From ActionStateMachine
            // it enters NestedActionStateMachine, and the kind travels as the command parameter.
            MoveNext(FastFoodCommand.ActionStateMachine, actionKind);
        }
        public void MoveNextInnerActionStateMachines(ActionCommand cmd, ConsoleActionKind consoleActionKind)
        {
            // While a default sequence runs, the command goes to that sequence and
            // consoleActionKind is ignored. If the sequence can't be found, the lookup shows an
            // error and fails the outer machine.
            if (CurrentState == FastFoodState.DefaultActionStateMachine)
            {
                var consoleDefaultActionStateMachine = GetInnerDefaultActionStateMachine();
                if (consoleDefaultActionStateMachine != null)
                    consoleDefaultActionStateMachine.MoveNextInnerActionStateMachines(cmd);
            }
            else
                _innerActionStateMachines.FirstOrDefault(w => w.Key == consoleActionKind).Value.MoveNext(cmd);
        }
        public void MoveNextOrderPageMemberSelectorStateMachine(MemberSelectorCommand command)
        {
            // A selector still at Start can't accept selection commands. MemberReady runs it into
            // WatingForMemberSelection through the outer MemberSelectorStateMachine state before
            // the command is forwarded.
            if (_memberSelectorStateMachine.CurrentState == MemberSelectorState.Start)
            {
                MoveNext(FastFoodCommand.MemberReady);
            }
            _memberSelectorStateMachine.MoveNext(command);
        }
        /// <summary>
        /// Ignores the request while a default sequence is already running, so a second one can't
        /// replace the sequence held in ConsoleDefaultActionId.
        /// </summary>
        public void RunFastFoodDefaultActionStateMachine(int defaultActionId)
        {
            if (CurrentState != FastFoodState.DefaultActionStateMachine)
                MoveNext(FastFoodCommand.DefaultActionStateMachine, defaultActionId);
        }
        public void MoveNextFastFoodStateMachine(FastFoodCommand command)
        {
            if (command == FastFoodCommand.Fail)
            {
                // Fail is forwarded only during an action. In other states, including
                // DefaultActionStateMachine, an external Fail is dropped.
                if (CurrentState == FastFoodState.ActionStateMachine || CurrentState == FastFoodState.NestedActionStateMachine)
                {
                    MoveNext(command);
                }
            }
            else if (command != FastFoodCommand.Fail)
                MoveNext(command);
        }

        /// <summary>
        /// Finds the sequence recorded in ConsoleDefaultActionId, or returns null after showing a
        /// warning and sending Fail. Callers must check for null.
        /// </summary>
        private DefaultActionStateMachine GetInnerDefaultActionStateMachine()
        {
            DefaultActionStateMachine defaultActionStateMachine = null;
            if (ConsoleDefaultActionId != null)
            {
                defaultActionStateMachine = _innerDefaultActionStateMachines.FirstOrDefault(f => f.ConsoleDefaultActionId == ConsoleDefaultActionId);
            }
            if (defaultActionStateMachine == null)
            {
                var ex = new Exception("خطا در انتخاب کلید جادوگر");
                FailDefaultActionStateMachineAndShowException(ex);
            }
            return defaultActionStateMachine;
        }

        #endregion Methods
    }

    /// <summary>
    /// Guides selection of a member for the order. Every path that ends a selection reaches
    /// LeaveMemberSelector, which raises the success event that FastFoodStateMachine listens for.
    /// </summary>
    public  class MemberSelectorStateMachine : StateMachine<MemberSelectorState, MemberSelectorCommand>
    {
        public MemberSelectorStateMachine() : base(MemberSelectorState.Start)
        {
            // Run only leaves Start, so commands sent before Run find no transition.
            AddTransition(MemberSelectorState.Start, MemberSelectorCommand.Run, MemberSelectorState.WatingForMemberSelection);
            AddTransition(MemberSelectorState.WatingForMemberSelection, MemberSelectorCommand.AddToMember, MemberSelectorState.OverlayMemberSelector);
            AddTransition(MemberSelectorState.OverlayMemberSelector, MemberSelectorCommand.CancelAddToMember, MemberSelectorState.WatingForMemberSelection);
            AddTransition(MemberSelectorState.WatingForMemberSelection, MemberSelectorCommand.NewMember, MemberSelectorState.MemberEditor);
            AddTransition(MemberSelectorState.MemberEditor, MemberSelectorCommand.CancelNewMember, MemberSelectorState.WatingForMemberSelection);
            AddTransition(MemberSelectorState.WatingForMemberSelection, MemberSelectorCommand.SelectMember, MemberSelectorState.MemberSelected);
            AddTransition(MemberSelectorState.MemberSelected, MemberSelectorCommand.DeselectMember, MemberSelectorState.WatingForMemberSelection);

            // Accepting from the overlay or the editor leads to MemberSelected, just as a direct
            // selection does.
            AddTransition(MemberSelectorState.OverlayMemberSelector, MemberSelectorCommand.AcceptAddToMember, MemberSelectorState.MemberSelected);
            AddTransition(MemberSelectorState.MemberEditor, MemberSelectorCommand.AcceptNewMember, MemberSelectorState.MemberSelected);

            // Done from WatingForMemberSelection also ends the selector, with no member chosen.
            AddTransition(MemberSelectorState.WatingForMemberSelection, MemberSelectorCommand.Done, MemberSelectorState.LeaveMemberSelector);
            AddTransition(MemberSelectorState.MemberSelected, MemberSelectorCommand.Done, MemberSelectorState.LeaveMemberSelector);


        }

        public override void InitializeInnerStateMachine(MemberSelectorState newState, MemberSelectorCommand command, params object[] parameters)
        {
            base.InitializeInnerStateMachine(newState, command, parameters);

            switch (newState)
            {
                // MemberSelected is transient: entering it sends Done at once. For example,
                // SelectMember goes to MemberSelected, then Done goes to LeaveMemberSelector,
                // which raises success.
                case MemberSelectorState.MemberSelected:
                    MoveNext(MemberSelectorCommand.Done);
                    break;
                
                case MemberSelectorState.LeaveMemberSelector:
                    // Raises StateMachineSucceeded. FastFoodStateMachine answers with MemberReady,
                    // which resets and restarts this machine.
                    OnStateMachineSucceeded(this);
                    break;
              
            }

        }

        /// <summary>
        /// Returns the runtime type name, as in FastFoodStateMachine.
        /// </summary>
        public override string Name
        {
            get { return this.GetType().Name; }
        }
    }
   
}
