/*
 * States of the action state machine, from Waiting (0, the default) to InnerStateMachine (8).
 */
using System.Runtime.CompilerServices;

namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public enum ActionState
    {
        Waiting,
        Start,
        AskUser,
        Execution,
        Fail,
        Successfull,
        Warning,
        Validations,
        InnerStateMachine,
    }
}
