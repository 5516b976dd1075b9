/*
 * Triggers that move the action state machine, eleven members valued 0 (Run) to 10 (Execution).
 */
using System;

namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public enum ActionCommand
    {
        Run,
        Ask,
        DontAsk,
        Approve,
        Fail,
        Success,
        Skip,
        GoToWarning,
        Validations,
        InnerStateMachine,
        Execution,
    }
}
