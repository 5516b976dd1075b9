using Zennenex.Infrastructure.BusinessLogic;
using System;

namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    /// <summary>
    /// Runs a preset sequence of actions (a "magic button") one step after the other; a failed
    /// step fails the preset, the last step's success completes it. A member chosen while a step
    /// waits for one counts as that step done.
    /// </summary>
    public class DefaultActionStateMachine : StateMachine<DefaultActionState, DefaultActionCommand>
    {
        private readonly ActionStateMachine[] _steps;
        private int _index;
        private MemberSelectorStateMachine _memberSelectorStateMachine;

        /// <summary>
        /// steps must hold at least one entry, because Run starts _steps[0] without a length check.
        /// Handlers are attached here and never removed, so a step shared with another preset would
        /// also move that preset.
        /// </summary>
        public DefaultActionStateMachine(ActionStateMachine[] steps) : base(DefaultActionState.Waiting)
        {
            _steps = steps;
            foreach (var step in _steps)
            {
                step.StateMachineSucceeded += (s, e) => MoveNext(DefaultActionCommand.InnerStateMachineAdvance);
                step.StateMachineFailed += (s, e) => MoveNext(DefaultActionCommand.InnerStateMachineFail);
            }

            AddTransition(DefaultActionState.Waiting, DefaultActionCommand.Run, DefaultActionState.ActionStateMachine);
            AddTransition(DefaultActionState.ActionStateMachine, DefaultActionCommand.InnerStateMachineAdvance, DefaultActionState.Advance);
            AddTransition(DefaultActionState.ActionStateMachine, DefaultActionCommand.InnerStateMachineFail, DefaultActionState.Fail);
            AddTransition(DefaultActionState.ActionStateMachine, DefaultActionCommand.MemberReady, DefaultActionState.MemberSelectorStateMachine);
            AddTransition(DefaultActionState.MemberSelectorStateMachine, DefaultActionCommand.InnerStateMachineAdvance, DefaultActionState.Advance);
            AddTransition(DefaultActionState.Advance, DefaultActionCommand.NextAction, DefaultActionState.ActionStateMachine);
            AddTransition(DefaultActionState.Advance, DefaultActionCommand.EndOfActions, DefaultActionState.Successful);
        }

        public int ConsoleDefaultActionId { get; set; }

        public int CountStepDefaultAction
        {
            get { return _steps.Length; }
        }

        public void SetMemberSelectorStateMachine(ref MemberSelectorStateMachine memberSelectorStateMachine)
        {
            _memberSelectorStateMachine = memberSelectorStateMachine;
        }

        public void SetInnerActionStateMachine(ActionStateMachine actionStateMachine)
        {
            // The inner machine goes to the step that is running now, chosen by _index.
            _steps[_index].innerActionStateMachine = actionStateMachine;
        }

        /// <summary>
        /// Passes the command to the step now running; any command but Fail restarts it first.
        /// </summary>
        public void MoveNextInnerActionStateMachines(ActionCommand cmd)
        {
            if (cmd != ActionCommand.Fail)
                _steps[_index].Reset();
            _steps[_index].MoveNext(cmd);
        }

        public override void Reset()
        {
            base.Reset();
            // _index returns to 0, so the next Run starts from the first step.
            _index = 0;
        }

        public override void InitializeInnerStateMachine(DefaultActionState newState, DefaultActionCommand command, params object[] parameters)
        {
            base.InitializeInnerStateMachine(newState, command, parameters);

            switch (newState)
            {
                case DefaultActionState.ActionStateMachine:
                    // The step is reset before each run, so a step that finished in an earlier
                    // pass can start again.
                    _steps[_index].Reset();
                    _steps[_index].MoveNext(ActionCommand.Run);
                    break;

                case DefaultActionState.MemberSelectorStateMachine:
                    if (_memberSelectorStateMachine != null)
                    {
                        _memberSelectorStateMachine.Reset();
                        _memberSelectorStateMachine.MoveNext(MemberSelectorCommand.Run);
                    }
                    // The machine advances at once, without waiting for the selector's result. The
                    // step counts as done once the selector has been started, or when none is set.
                    MoveNext(DefaultActionCommand.InnerStateMachineAdvance);
                    break;

                case DefaultActionState.Advance:
                    // With 3 steps, after the step at index 2 succeeds, _index becomes 3. That is
                    // not below 3, so the preset ends through EndOfActions.
                    _index++;
                    MoveNext(_index < _steps.Length ? DefaultActionCommand.NextAction : DefaultActionCommand.EndOfActions);
                    break;

                case DefaultActionState.Successful:
                    OnStateMachineSucceeded(this);
                    break;

                case DefaultActionState.Fail:
                    OnStateMachineFailed(this);
                    break;
            }
        }

        public override string Name
        {
            get { return GetType().Name; }
        }
    }
}
