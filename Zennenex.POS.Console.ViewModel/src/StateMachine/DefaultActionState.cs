/*
 * States of the default action state machine; Waiting is the zero default and Successful is 5.
 */
using System.Runtime.CompilerServices;

namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public enum DefaultActionState
    {
        Waiting,
        ActionStateMachine,
        Advance,
        MemberSelectorStateMachine,
        Fail,
        Successful,
    }
}
