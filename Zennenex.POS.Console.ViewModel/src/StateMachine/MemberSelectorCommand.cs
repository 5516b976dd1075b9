/*
 * Triggers for the member selector state machine, ten members from Run (0) to Done (9).
 */
using System;

namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public enum MemberSelectorCommand
    {
        Run,
        AddToMember,
        CancelAddToMember,
        NewMember,
        CancelNewMember,
        SelectMember,
        DeselectMember,
        AcceptAddToMember,
        AcceptNewMember,
        Done
    }
}
