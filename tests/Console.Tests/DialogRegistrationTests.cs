using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Xunit;
using Zennenex.POS.Console.View;
using Zennenex.POS.Console.ViewModel;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Dialog.DialogMultiView;

namespace Console.Tests
{
    /// <summary>The console's start (Zennenex.POS.Console.View) registers a view for every view model Zennenex.POS.Console.ViewModel shows as a dialog.</summary>
    public class DialogRegistrationTests
    {
        private class Registry : IDialogService
        {
            public readonly List<Type> ViewModels = new List<Type>();

            public void Register<TViewModel, TView>() where TViewModel : IDialogCloseRequested where TView : IDialog
            {
                ViewModels.Add(typeof(TViewModel));
            }

            public bool? ShowDialog<TViewModel>(TViewModel viewModel) where TViewModel : IDialogCloseRequested
            {
                throw new NotSupportedException();
            }
        }

        private class MultiViewRegistry : IDialogMultiViewService
        {
            public readonly List<KeyValuePair<Type, Mode>> Views = new List<KeyValuePair<Type, Mode>>();

            public void Register<TViewModel>(Dictionary<Type, Mode> types) where TViewModel : IDialogCloseRequested
            {
                Assert.DoesNotContain(Views, v => v.Key == typeof(TViewModel));
                Views.AddRange(types.Values.Select(mode => new KeyValuePair<Type, Mode>(typeof(TViewModel), mode)));
            }

            public bool? ShowDialog<TViewModel>(TViewModel viewModel, Mode mode) where TViewModel : IDialogCloseRequested
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>The Read view: any second view type (DialogMultiViewService keys the modes by view type).</summary>
        private interface IReadView : IDialog
        {
        }

        // DialogService looks a view up by the type argument of ShowDialog, so the calls are read from Zennenex.POS.Console.ViewModel's IL.
        private static readonly string[] services = { "IDialogService", "DialogService", "DialogBoxHelper" };

        [Fact]
        public void EveryViewModelThatTheConsoleShowsAsADialogIsRegisteredOnce()
        {
            var shown = new HashSet<string>(
                from type in ModuleDefinition.ReadModule(typeof(ConsoleWindowVm).Assembly.Location).GetTypes()
                from method in type.Methods
                where method.HasBody
                from instruction in method.Body.Instructions
                let call = instruction.Operand as GenericInstanceMethod
                where call != null && call.Name == "ShowDialog" && services.Contains(call.DeclaringType.Name)
                where !call.GenericArguments[0].IsGenericParameter
                select call.GenericArguments[0].FullName.Replace('/', '+'));
            var registry = new Registry();

            DialogRegistrations.Register<IDialog>(registry);

            Assert.Equal(registry.ViewModels.Count, registry.ViewModels.Distinct().Count());
            var missing = shown.Except(registry.ViewModels.Select(t => t.FullName)).OrderBy(n => n).ToList();
            Assert.True(missing.Count == 0, "No dialog view registered for " + string.Join(", ", missing));
        }

        /// <summary>
        /// DialogMultiViewService shows nothing (returns null) for a view model without a view for the mode asked, so
        /// every type and mode the pages pass to it (the mode is the constant loaded just before the call) has one.
        /// </summary>
        [Fact]
        public void EveryViewModelThatThePagesShowInAModeHasAViewForThatMode()
        {
            var shown = new HashSet<string>(
                from type in ModuleDefinition.ReadModule(typeof(ConsoleWindowVm).Assembly.Location).GetTypes()
                from method in type.Methods
                where method.HasBody
                from instruction in method.Body.Instructions
                let call = instruction.Operand as GenericInstanceMethod
                where call != null && call.Name == "ShowDialog" && call.DeclaringType.Name == "IDialogMultiViewService"
                select call.GenericArguments[0].FullName + " " + (Mode)(instruction.Previous.OpCode.Code - Code.Ldc_I4_0));
            var registry = new MultiViewRegistry();

            DialogRegistrations.Register<IDialog, IReadView>(registry);

            Assert.NotEmpty(shown);
            var missing = shown.Except(registry.Views.Select(v => v.Key.FullName + " " + v.Value)).OrderBy(n => n).ToList();
            Assert.True(missing.Count == 0, "No view registered for " + string.Join(", ", missing));
        }
    }
}
