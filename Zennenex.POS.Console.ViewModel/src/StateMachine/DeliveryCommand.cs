/*
 * Triggers for the delivery workflow, ten members, with Ready as the zero default.
 */
namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public enum DeliveryCommand
    {
        Ready,
        NewOrder,
        EditOrder,
        DeselectMemberInDelivery,
        OrderReady,
        CancelOrder,
        Return,
        Fail,
        Success,
        OtherAction
    }
}
