/*
 * States of the fast food workflow. Members share their names and values with OrderState only up
 * to LeaveOrderPage (4). After that, OrderState's NotLeaveOrderPage shifts every later value.
 */
using System.Runtime.CompilerServices;

namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public enum FastFoodState
    {
        Start,
        WaitingForOrderAction,
        ActionStateMachine,
        DefaultActionStateMachine,
        LeaveOrderPage,
        CancelOrderAction,
        CancelLeaveOrderPage,
        MemberSelectorStateMachine,
        Successfully,
        NestedActionStateMachine,
        LoadOrderPage,
    }
}
