/*
 * Maps each view-model type to a set of window types keyed by Mode, and opens the window
 * registered for a requested mode as a modal dialog owned by the window given at construction.
 * Register must be called for a view-model type before ShowDialog is used with it. ShowDialog
 * creates the window by reflection, sets the view model as its DataContext and subscribes to the
 * view model's CloseRequested event. A raised event with a result sets DialogResult, which closes
 * the dialog and becomes ShowDialog's return value; a null result closes the window directly.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Zennenex.POS.Console.ViewModel.Dialog.DilagMultiView;

namespace Zennenex.POS.Console.ViewModel.Dialog.DilagMultiView
{
    public class DialogMultiViewService : IDialogMultiViewService
    {

        /// <summary>
        /// Keys are view-model types; each inner dictionary maps a window type to the Mode it
        /// serves.
        /// </summary>
        public IDictionary<Type, Dictionary<Type,Mode>> Mappings { get; }
        private readonly Window owner;
        public DialogMultiViewService(Window owner)
        {
            this.owner = owner;
            Mappings = new Dictionary<Type, Dictionary<Type, Mode>>();
        }

        public void Register<TViewModel>(Dictionary<Type, Mode> types) where TViewModel : IDialogRequestClose
        {
            // Registering the same view-model type twice throws ArgumentException instead of
            // replacing the first mapping.
            if (Mappings.ContainsKey(typeof(TViewModel)))
            {
                throw new ArgumentException("");
            }

            Mappings.Add(typeof(TViewModel), types);
        }

        public bool? ShowDialog<TViewModel>(TViewModel viewModel,Mode mode) where TViewModel : IDialogRequestClose
        {
             Type type=null;
            // If the view model was never registered, viewModes stays null and the loop throws.
            Mappings.TryGetValue(typeof(TViewModel),out Dictionary<Type,Mode> viewModes);
            // The loop does not stop at the first match, so if several window types share a mode,
            // the last one enumerated is used.
            foreach (var item in viewModes)
            {
                if (item.Value == mode)
                {
                    type = item.Key;
                }
            }
            if (type != null)
            {
                // The registered type needs a public parameterless constructor and must implement
                // IDialog, and it is later cast to Window; otherwise these casts throw.
                var dialog = (IDialog)Activator.CreateInstance(type);
                EventHandler<DialogCloseRequestedEventArgs> handler = null;
                handler = (sender, e) =>
                {
                    // The handler removes itself first, so it runs at most once per shown dialog,
                    // and later CloseRequested raises do not reach a window that is already
                    // closed.
                    viewModel.CloseRequested -= handler;

                    if (e.DialogResult.HasValue)
                    {
                        // A non-null result is applied only while the window is active.
                        if (((Window)(object)dialog).IsActive)
                        {
                            dialog.DialogResult = e.DialogResult;
                        }


                    }
                    else
                    {
                        dialog.Close();
                    }
                };

                // The subscription has to be in place before ShowDialog, because that call blocks
                // until the window closes.
                viewModel.CloseRequested += handler;
                dialog.DataContext = viewModel;
                dialog.Owner = owner;
                return dialog.ShowDialog();
            }

            // Null is returned when no window type is registered for the requested mode.
            return null;
        }
    }
}
