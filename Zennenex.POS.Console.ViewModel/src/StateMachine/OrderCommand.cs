/*
 * Triggers for the order page workflow, identical in names and values to FastFoodCommand.
 */
namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public enum OrderCommand
    {
        Run,
        ActionStateMachine,
        DefaultActionStateMachine,
        Fail,
        Success,
        Cancel,
        MemberReady,
        DeselectMember,
        GoToOrderPage,
        OtherAction
    }
}
