/*
 * States of the delivery workflow, seven in all, with Start as the zero default.
 */
namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public enum DeliveryState
    {
        Start,
        WaitingForDeliveryAction,
        OrderStateMachine,
        EditingOrder,
        EditedOrder,
        CancelOrderStateMachine,
        ActionStateMachine
    }
}
