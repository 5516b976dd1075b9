/*
 * States of the member selector workflow, six distinct values.
 */
namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public enum MemberSelectorState
    {
        Start,
        WatingForMemberSelection,
        OverlayMemberSelector,
        MemberEditor,
        MemberSelected,
        LeaveMemberSelector,
        /// <summary>
        /// An alias for WatingForMemberSelection: both names share the value 1 and compare equal.
        /// </summary>
        WaitingForMemberAction = WatingForMemberSelection,
    }
}
