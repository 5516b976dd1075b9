/*
 * States of the order page workflow. NotLeaveOrderPage at 5 shifts the later members, so those
 * values differ from FastFoodState.
 */
using System.Runtime.CompilerServices;

namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public enum OrderState
    {
        Start,
        WaitingForOrderAction,
        ActionStateMachine,
        DefaultActionStateMachine,
        LeaveOrderPage,
        NotLeaveOrderPage,
        CancelOrderAction,
        CancelLeaveOrderPage,
        MemberSelectorStateMachine,
        LoadOrderPage,
    }
}
