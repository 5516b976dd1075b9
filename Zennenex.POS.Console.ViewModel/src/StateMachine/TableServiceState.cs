/*
 * States of the table service workflow. WaitingForTableAction is the zero default, and there is no
 * Start member.
 */
namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public enum TableServiceState
    {
        WaitingForTableAction,
        GoToOrderPage,
        GoToSaloonPage,
        WaitingForSelectMode,
        WaitingForEmptyTableSelection,
        SwapTables,
        OrderStateMachine,
        CancelOrderStateMachine,
        ActionStateMachine
    }
}
