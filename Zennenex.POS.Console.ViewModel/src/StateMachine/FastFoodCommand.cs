/*
 * Triggers for the fast food workflow. All ten members match OrderCommand in name and value.
 */
namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public enum FastFoodCommand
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
        OtherAction,
    }

}
