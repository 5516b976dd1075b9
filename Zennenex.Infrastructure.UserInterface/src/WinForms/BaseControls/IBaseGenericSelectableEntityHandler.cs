/*
 * Declares one parameterless ShowData call for a selectable entity handler.
 */
using System.Windows.Forms;

namespace Zennenex.Infrastructure.UserInterface.WinForms.BaseControls
{
    public interface IBaseGenericSelectableEntityHandler
    {
        void ShowData();
    }
}
