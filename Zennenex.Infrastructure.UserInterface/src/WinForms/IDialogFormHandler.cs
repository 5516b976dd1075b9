/*
 * Dialog form steps: load and show data, set control state, validate input, and save with a
 * success flag.
 */
using System;

namespace Zennenex.Infrastructure.UserInterface.WinForms
{
    public interface IDialogFormHandler
    {
        void LoadInitialData();
        void ShowData();
        void SetControlsState();
        Boolean SaveData();
        ValidationResult ValidateInput();
    }
}
