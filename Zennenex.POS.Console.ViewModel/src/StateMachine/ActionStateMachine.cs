using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.ConsoleActionPanel;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Tools;
using System;

namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    /// <summary>
    /// Runs one console action: asks first when the action says so, runs its validation (if it has
    /// one) and then the action itself on the order page. The action reports a failure by moving
    /// this machine to Fail; an action that returns without doing so has succeeded.
    /// </summary>
    public class ActionStateMachine : StateMachine<ActionState, ActionCommand>
    {
        public ActionStateMachine() : base(ActionState.Waiting)
        {
            AddTransition(ActionState.Waiting, ActionCommand.Run, ActionState.Start);
            AddTransition(ActionState.Start, ActionCommand.Ask, ActionState.AskUser);
            AddTransition(ActionState.Start, ActionCommand.DontAsk, ActionState.Validations);
            AddTransition(ActionState.AskUser, ActionCommand.Approve, ActionState.Validations);
            AddTransition(ActionState.AskUser, ActionCommand.Fail, ActionState.Fail);
            AddTransition(ActionState.Validations, ActionCommand.Execution, ActionState.Execution);
            AddTransition(ActionState.Validations, ActionCommand.Fail, ActionState.Fail);
            AddTransition(ActionState.Execution, ActionCommand.Success, ActionState.Successfull);
            AddTransition(ActionState.Execution, ActionCommand.Fail, ActionState.Fail);
            AddTransition(ActionState.Execution, ActionCommand.InnerStateMachine, ActionState.InnerStateMachine);
            AddTransition(ActionState.InnerStateMachine, ActionCommand.Success, ActionState.Successfull);
            AddTransition(ActionState.InnerStateMachine, ActionCommand.Fail, ActionState.Fail);
        }

        /// <summary>
        /// Action must be set before Run. ActionKind, ActionId and every state step read it without
        /// a null check.
        /// </summary>
        public ActionStateMachine(BaseActionVm action) : this()
        {
            Action = action;
        }

        public BaseActionVm Action { get; set; }

        public ConsoleActionKind ActionKind
        {
            get { return Action.ActionKind; }
        }

        public int ActionId
        {
            get { return Action.ActionId; }
        }

        /// <summary>
        /// An action started from inside this one (set by the order machines); while this machine is
        /// in InnerStateMachine its result becomes this machine's result.
        /// </summary>
        public ActionStateMachine innerActionStateMachine;

        /// <summary>
        /// Handles entering newState. Most states move on by calling MoveNext from inside, so one
        /// Run can chain through to Successfull or Fail. It stops early at InnerStateMachine, or
        /// when the action leaves the machine in another state.
        /// </summary>
        public override void InitializeInnerStateMachine(ActionState newState, ActionCommand command, params object[] parameters)
        {
            base.InitializeInnerStateMachine(newState, command, parameters);

            switch (newState)
            {
                case ActionState.Start:
                    MoveNext(Action.IsAsk ? ActionCommand.Ask : ActionCommand.DontAsk);
                    break;

                case ActionState.AskUser:
                    var answer = DialogBoxHelper.ShowDialog(new MessageBoxVm("سوال", new Exception(Action.Message), MessageBoxButton.YesNo, MessageBoxImage.Question));
                    // Any answer other than true, including null, counts as a refusal and fails
                    // the action.
                    MoveNext(answer == true ? ActionCommand.Approve : ActionCommand.Fail);
                    break;

                case ActionState.Validations:
                    if (Action.ActualStateMachineValidationAction != null)
                        Action.ActualStateMachineValidationAction(ConsoleWindowVm.Instance.OrderPage);
                    // A failed validation has already moved this machine to Fail.
                    if (CurrentState == ActionState.Validations)
                        MoveNext(ActionCommand.Execution);
                    break;

                case ActionState.Execution:
                    if (Action.ActualStateMachineAction != null)
                        Action.ActualStateMachineAction(ConsoleWindowVm.Instance.OrderPage);
                    // This is the same check as after validation. If the action moved the machine
                    // to Fail or InnerStateMachine while it ran, it must not be pushed on to
                    // Success.
                    if (CurrentState == ActionState.Execution)
                        MoveNext(ActionCommand.Success);
                    break;

                case ActionState.InnerStateMachine:
                    // If no inner machine is set, this state is left only by an outside MoveNext.
                    if (innerActionStateMachine != null)
                    {
                        // Removing the handlers before adding them keeps exactly one subscription
                        // when this state is entered again with the same inner machine. Without
                        // this, the inner result would move this machine more than once.
                        innerActionStateMachine.StateMachineSucceeded -= InnerSucceeded;
                        innerActionStateMachine.StateMachineFailed -= InnerFailed;
                        innerActionStateMachine.StateMachineSucceeded += InnerSucceeded;
                        innerActionStateMachine.StateMachineFailed += InnerFailed;
                    }
                    break;

                case ActionState.Successfull:
                    // Subscribers are told only once the final state has been reached, and not
                    // when the action returns.
                    OnStateMachineSucceeded(this);
                    break;

                case ActionState.Fail:
                    OnStateMachineFailed(this);
                    break;
            }
        }

        private void InnerSucceeded(object sender, EventArgs e)
        {
            MoveNext(ActionCommand.Success);
        }

        private void InnerFailed(object sender, EventArgs e)
        {
            MoveNext(ActionCommand.Fail);
        }

        public override string Name
        {
            get { return GetType().Name; }
        }
    }
}
