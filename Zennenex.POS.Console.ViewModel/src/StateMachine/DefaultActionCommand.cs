/*
 * Triggers for the default action state machine; Run is 0 and EndOfActions is 5.
 */
using System;

namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public enum DefaultActionCommand
    {
        Run,
        InnerStateMachineAdvance,
        InnerStateMachineFail,
        NextAction,
        MemberReady,
        EndOfActions
    }
}
