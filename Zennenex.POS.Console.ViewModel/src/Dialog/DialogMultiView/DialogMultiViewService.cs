/*
 * Maps each view-model type to several dialog window types, each tagged with a Mode, and opens the
 * one registered for the requested mode. ShowDialog creates that window, links the view model's
 * CloseRequested event to it, sets DataContext and Owner, and blocks until the window closes. A
 * close request with a value sets the window's DialogResult. A null request closes the window
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Dialog.DialogMultiView
{
    public class DialogMultiViewService : IDialogMultiViewService
    {
        private readonly Window owner;

        public DialogMultiViewService(Window owner)
        {
            this.owner = owner;
            Mappings = new Dictionary<Type, Dictionary<Type, Mode>>();
        }

        public IDictionary<Type, Dictionary<Type, Mode>> Mappings { get; }

        /// <summary>
        /// Registering the same view-model type a second time throws ArgumentException.
        /// </summary>
        public void Register<TViewModel>(Dictionary<Type, Mode> types) where TViewModel : IDialogCloseRequested
        {
            if (Mappings.ContainsKey(typeof(TViewModel)))
            {
                throw new ArgumentException(
                    "");
            }

            Mappings.Add(typeof(TViewModel), types);
        }

        public bool? ShowDialog<TViewModel>(TViewModel viewModel, Mode mode) where TViewModel : IDialogCloseRequested
        {
            Type dialogPageType = null;
            Mappings.TryGetValue(typeof(TViewModel), out var viewModes);
            // When several window types share the requested mode, the last one enumerated wins.
            // When none matches, ShowDialog returns null without showing anything.
            foreach (var type in viewModes)
                if (type.Value == mode)
                    dialogPageType = type.Key;
            if (dialogPageType != null)
            {
                // The mapped type needs a public parameterless constructor and must implement
                // IDialog, or creation or the cast throws.
                var dialog = (IDialog)Activator.CreateInstance(dialogPageType);
                void Handler(object sender, DialogCloseRequestedEventArgs e)
                {
                    viewModel.CloseRequested -= Handler;
                    if (e.DialogResult.HasValue)
                    {
                        // The result is assigned only while the window is active. Setting
                        // DialogResult on a window shown with ShowDialog closes it.
                        if ((Window)dialog != null && ((Window)dialog).IsActive) dialog.DialogResult = e.DialogResult;
                    }
                    else
                    {
                        dialog.Close();
                    }
                }

                viewModel.CloseRequested += Handler;
                dialog.DataContext = viewModel;
                dialog.Owner = owner;
                // Unlike DialogService, this path does not set the console's modal flag. The
                // handler is removed however the dialog closed, so a later request never reaches it.
                try
                {
                    return dialog.ShowDialog();
                }
                finally
                {
                    viewModel.CloseRequested -= Handler;
                }
            }

            return null;
        }
    }
}
