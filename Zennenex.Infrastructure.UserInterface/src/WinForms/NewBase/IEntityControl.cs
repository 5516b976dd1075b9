/*
 * Contract for a control that edits one entity: the entity, the control to focus first, and load,
 * show, control state, validate and save steps.
 */
using System.Windows.Forms;

namespace Zennenex.Infrastructure.UserInterface.WinForms.NewBase
{
    public interface IEntityControl<TEntity> where TEntity : class
    {
        TEntity Entity { get; set; }
        Control FirstFocusedControl { get; }

        void LoadInitialData();
        void ShowData();
        void SetControlsState();
        void SaveData();
        ValidationResult ValidateInput();
    }
}
