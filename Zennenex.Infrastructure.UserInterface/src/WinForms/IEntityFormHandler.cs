/*
 * Steps an entity form delegates: load, show, control state, validation, save and after-save. Also
 * gives resize permission, the first focused control and the editing flag.
 */
using System;
using System.Windows.Forms;

namespace Zennenex.Infrastructure.UserInterface.WinForms
{
    public interface IEntityFormHandler
    {
        Boolean AllowResize { get; }
        Control FirstFocusedControl { get; }
        Boolean IsEditting { get; set; }

        void LoadInitialData();
        void ShowData();
        void SetControlsState();
        void SaveData();
        ValidationResult ValidateInput();
        void PostSave();
    }
}
