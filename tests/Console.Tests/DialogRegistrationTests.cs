using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Cecil;
using Xunit;
using Zennenex.POS.Console.View;
using Zennenex.POS.Console.ViewModel;
using Zennenex.POS.Console.ViewModel.Dialog;

namespace Console.Tests
{
    /// <summary>The console's start (066) registers a view for every view model 067 shows as a dialog.</summary>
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

        // DialogService looks a view up by the type argument of ShowDialog, so the calls are read from 067's IL.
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
    }
}
