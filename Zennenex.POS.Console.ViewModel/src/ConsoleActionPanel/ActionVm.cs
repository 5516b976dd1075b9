/*
 * Wraps a console action so that its button command always goes through the base class's Run,
 * while the supplied delegate is kept as ActualStateMachineAction.
 */
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Model.Sales.EntityModels;
using System;
using Zennenex.POS.ViewModel;
using System.Windows.Threading;
using Zennenex.POS.Console.ViewModel.Order;
using System.Windows;
using Zennenex.POS.Entity;
using Zennenex.POS.BusinessLogic;

namespace Zennenex.POS.Console.ViewModel.ConsoleActionPanel
{
    public class ActionVm : BaseActionVm
    {
        protected ActionVm()
        {

        }
        public ActionVm(ConsoleActionKind actionKind, bool isAsk)
        {
            ActionKind = actionKind;
            IsAsk = isAsk;
        }
        public override void SetCommand(Action<OrderPageVm> execute, Func<OrderPageVm, bool> canExecute)
        {
            ActualStateMachineAction = execute;
            // The wrapper ignores its OrderPageVm argument and only calls Run, so the command
            // parameter never reaches execute directly.
            _execute = new Action<OrderPageVm>(o =>
            {
                Run();
            });

            // canExecute is passed on unchanged, so the button's enabled state depends only on the
            // supplied predicate.
            _canExecute = canExecute;

            Command = new GenericCommand<OrderPageVm>(_execute, _canExecute);
        }
    }
}
