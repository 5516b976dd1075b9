/*
 * Declares the register-then-show contract for opening one of several dialog windows per view
 * model, chosen by the Mode values below.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Console.ViewModel.Dialog.DilagMultiView
{
    public interface IDialogMultiViewService
    {
        void Register<TViewModel>(Dictionary<Type,Mode> types) where TViewModel : IDialogRequestClose;
        bool? ShowDialog<TViewModel>(TViewModel viewModel,Mode mode) where TViewModel : IDialogRequestClose;
    }

    public enum Mode
    { 
        Create,
        Read,
        Edit
    }
}
