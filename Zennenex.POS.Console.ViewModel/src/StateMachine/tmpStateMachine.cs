/*
 * Minimal state machine that starts in state1 and declares no transitions. Its entry hook only
 * shows the saloon page, without calling the base method, and its Name is fixed.
 */
using Zennenex.Infrastructure.BusinessLogic;
using System;

namespace Zennenex.POS.Console.ViewModel.StateMachine
{
    public class tmpStateMachine : StateMachine<tmpState, tmpCommand>
    {
        public tmpStateMachine()
            : base(tmpState.state1)
        {
        }

        public override void InitializeInnerStateMachine(tmpState newState, tmpCommand command, params object[] parameters)
        {
            ConsoleWindowVm.Instance.CurrentPage = ConsoleWindowVm.Instance.SaloonPage;
        }

        public override string Name
        {
            get
            {
                return "tmpStateMachine";
            }
        }

    }
}
