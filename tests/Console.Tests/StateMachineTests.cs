using System.Collections.Generic;
using System.Runtime.Serialization;
using Xunit;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel;
using Zennenex.POS.Console.ViewModel.ConsoleActionPanel;
using Zennenex.POS.Console.ViewModel.StateMachine;

// Mono's WindowsBase is not thread-safe: the view-models of these tests are made one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Console.Tests
{
    public class StateMachineTests
    {
        private static ActionStateMachine Action(ConsoleActionKind kind)
        {
            return new ActionStateMachine(new ActionVm(kind, false));
        }

        /// <summary>
        /// Each test starts on an order page that has already run, with the Kabab and BillReturn
        /// actions and the given presets.
        /// </summary>
        private static OrderStateMachine OrderPage(params DefaultActionStateMachine[] presets)
        {
            var actions = new Dictionary<ConsoleActionKind, ActionStateMachine>
            {
                { ConsoleActionKind.Kabab, Action(ConsoleActionKind.Kabab) },
                { ConsoleActionKind.BillReturn, Action(ConsoleActionKind.BillReturn) }
            };
            var order = new OrderStateMachine(actions, new List<DefaultActionStateMachine>(presets));
            // The commands in the tests are given from the running state this leaves.
            order.MoveNext(OrderCommand.Run);
            return order;
        }

        [Fact]
        public void AnActionThatFinishesTheOrderLeavesTheOrderPage()
        {
            var order = OrderPage();
            var left = false;
            order.StateMachineSucceeded += (s, e) => left = true;

            // A Kabab action finishes the order, so the page is left and only the success event
            // fires.
            order.MoveNext(OrderCommand.ActionStateMachine, ConsoleActionKind.Kabab);

            Assert.Equal(OrderState.LeaveOrderPage, order.CurrentState);
            Assert.True(left);
        }

        [Fact]
        public void CancellingARunningActionReportsFailureNotSuccess()
        {
            var order = OrderPage();
            bool? succeeded = null;
            order.StateMachineSucceeded += (s, e) => succeeded = true;
            order.StateMachineFailed += (s, e) => succeeded = false;

            // A bill return stays on the page after it ran, so the action is still the current step.
            order.MoveNext(OrderCommand.ActionStateMachine, ConsoleActionKind.BillReturn);
            Assert.Equal(OrderState.ActionStateMachine, order.CurrentState);
            // Success after Cancel must not turn the cancel into a success.
            order.MoveNext(OrderCommand.Cancel);
            order.MoveNext(OrderCommand.Success);

            Assert.Equal(OrderState.CancelLeaveOrderPage, order.CurrentState);
            Assert.False(succeeded);
        }

        [Fact]
        public void APresetRunsEachOfItsStepsThenLeavesTheOrderPage()
        {
            var first = Action(ConsoleActionKind.PrintInvoice);
            var second = Action(ConsoleActionKind.PayOff);
            // Id 7 is what MoveNext below selects. A preset with another id would not run.
            var preset = new DefaultActionStateMachine(new[] { first, second }) { ConsoleDefaultActionId = 7 };
            var order = OrderPage(preset);

            order.MoveNext(OrderCommand.DefaultActionStateMachine, 7);

            Assert.Equal(ActionState.Successfull, first.CurrentState);
            Assert.Equal(ActionState.Successfull, second.CurrentState);
            Assert.Equal(DefaultActionState.Successful, preset.CurrentState);
            Assert.Equal(OrderState.LeaveOrderPage, order.CurrentState);
        }

        [Fact]
        public void ACashiersCommandWhileAPresetRunsReachesItsStepAndThePresetGoesOn()
        {
            // The first step waits (as for a dialog) the first time it runs; the cashier's command runs it again.
            var runs = 0;
            ActionStateMachine first = null;
            var waits = new ActionVm(ConsoleActionKind.KitchenPrint, false);
            // The step waits only on its first run (runs is 0 only then). A later run completes
            // it.
            waits.SetCommand(p => { if (runs++ == 0) first.MoveNext(ActionCommand.InnerStateMachine); }, p => true);
            first = new ActionStateMachine(waits);
            var second = Action(ConsoleActionKind.PayOff);
            var order = OrderPage(new DefaultActionStateMachine(new[] { first, second }) { ConsoleDefaultActionId = 7 });
            // Instance is static. It is set only inside the try and reset in finally, so no other
            // test sees this window.
            var instance = typeof(ConsoleWindowVm).GetProperty("Instance");
            // A console window without its start (the step's action is handed its order page, here none).
            var window = FormatterServices.GetUninitializedObject(typeof(ConsoleWindowVm));
            // Runs only DependencyObject's constructor on the bare window, so its
            // dependency-object state exists while ConsoleWindowVm's own constructor stays
            // skipped.
            typeof(System.Windows.DependencyObject).GetConstructor(System.Type.EmptyTypes).Invoke(window, null);
            instance.SetValue(null, window);
            try
            {
                order.MoveNext(OrderCommand.DefaultActionStateMachine, 7);
                // The first step is waiting, so the order stays in the preset and has not left the
                // page.
                Assert.Equal(OrderState.DefaultActionStateMachine, order.CurrentState);

                // The cashier's Run on KitchenPrint reaches the waiting step. The preset must then
                // go on through PayOff and leave the page.
                order.MoveNextInnerActionStateMachines(ActionCommand.Run, ConsoleActionKind.KitchenPrint);
            }
            finally
            {
                instance.SetValue(null, null);
            }

            Assert.Equal(ActionState.Successfull, second.CurrentState);
            Assert.Equal(OrderState.LeaveOrderPage, order.CurrentState);
        }
    }
}
