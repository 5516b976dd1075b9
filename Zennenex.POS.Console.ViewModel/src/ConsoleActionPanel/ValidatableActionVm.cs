/*
 * Console action whose command, like ActionVm, always calls Run, and which also keeps a separate
 * validation delegate for the state machine.
 */
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.ViewModel;
using System;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.ConsoleActionPanel
{
    public class ValidatableActionVm : BaseActionVm
    {
        public ValidatableActionVm(ConsoleActionKind actionKind, bool isAsk)
        {
            ActionKind = actionKind;
            IsAsk = isAsk;
        }

        public override void SetCommand(Action<OrderPageVm> execute, Action<OrderPageVm> executeValidation, Func<OrderPageVm, bool> canExecute)
        {

            // Both delegates are stored before the parameter is overwritten below, so
            // ActualStateMachineValidationAction keeps the caller's validation delegate and not
            // the wrapper.
            ActualStateMachineValidationAction = executeValidation;
            ActualStateMachineAction = execute;

            // The parameter is reused for the wrapper that the command executes; the wrapper
            // ignores its argument and calls Run.
            executeValidation = new Action<OrderPageVm>(o =>
            {
                Run();
            });

            _canExecute = canExecute;
            Command = new GenericCommand<OrderPageVm>(executeValidation, _canExecute);

        }
    }
}
