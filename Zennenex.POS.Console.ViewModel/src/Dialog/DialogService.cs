/*
 * Maps each view-model type to exactly one dialog window type. ShowDialog creates the registered
 * window, subscribes to the view model's CloseRequested event, sets DataContext, Owner and the
 * console's modal flag, then blocks until the window closes. A close request with a value becomes
 * the window's DialogResult, and a null request closes the window directly.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Dialog
{
    public sealed class DialogService : IDialogService
    {
        private readonly Window owner;
        private readonly IDictionary<Type, Type> mappings;

        public DialogService(Window owner)
        {
            this.owner = owner;
            this.mappings = new Dictionary<Type, Type>();
        }

        public void Register<TViewModel, TView>()
            where TViewModel : IDialogCloseRequested
            where TView : IDialog
        {
            if (this.mappings.ContainsKey(typeof(TViewModel)))
            {
                throw new ArgumentException(
                    string.Format("Type {0} is already mapped to type {1}", typeof(TViewModel), typeof(TView)));
            }

            mappings.Add(typeof(TViewModel), typeof(TView));
        }

        public bool? ShowDialog<TViewModel>(TViewModel viewModel) where TViewModel : IDialogCloseRequested
        {
            // Lookup uses the static generic type rather than the runtime type. A derived view
            // model passed as its base type therefore resolves to the base type's mapping.
            if (!mappings.ContainsKey(typeof(TViewModel)))
            {
                throw new ArgumentException(string.Format("No mapping found for Type {0}.", typeof(TViewModel)));
            }

            Type viewType = mappings[typeof(TViewModel)];
            IDialog dialog = (IDialog)Activator.CreateInstance(viewType);
            // Declaring the variable first lets the lambda refer to itself when unsubscribing.
            EventHandler<DialogCloseRequestedEventArgs> handler = null;
            handler = (sender, e) =>
                {
                    // Unsubscribing first means a second close request from the same view model
                    // during this dialog is ignored.
                    viewModel.CloseRequested -= handler;
                    if (e.DialogResult.HasValue)
                    {
                        dialog.DialogResult = e.DialogResult;
                    }
                    else
                    {
                        dialog.Close();
                    }
                };
            viewModel.CloseRequested += handler;
            dialog.DataContext = viewModel;
            dialog.Owner = owner;
            // Set just before blocking in ShowDialog; it is cleared again once the dialog has
            // closed, however it was closed.
            if (ConsoleWindowVm.Instance != null) ConsoleWindowVm.Instance.IsModalForm = true;
            try
            {
                return dialog.ShowDialog();
            }
            finally
            {
                viewModel.CloseRequested -= handler;
                // The event-args constructor has already cleared the flag when the close came from
                // the view model, so this line covers windows closed in other ways.
                if (ConsoleWindowVm.Instance != null) ConsoleWindowVm.Instance.IsModalForm = false;
            }
        }
    }
}
