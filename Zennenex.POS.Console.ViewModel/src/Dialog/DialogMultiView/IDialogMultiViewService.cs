/*
 * Contract for dialogs whose view depends on a Mode. Register takes a dictionary from types to
 * modes for a view model type, and ShowDialog shows a view model in a given mode, returning a
 * nullable result.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Console.ViewModel.Dialog.DialogMultiView
{
    public interface IDialogMultiViewService
    {
        void Register<TViewModel>(Dictionary<Type, Mode> types) where TViewModel : IDialogCloseRequested;

        bool? ShowDialog<TViewModel>(TViewModel viewModel, Mode mode) where TViewModel : IDialogCloseRequested;
    }
}
