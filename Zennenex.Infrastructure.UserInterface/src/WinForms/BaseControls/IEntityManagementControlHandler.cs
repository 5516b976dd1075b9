/*
 * Permission flags a management control reads before loading or editing items, plus a settable
 * editing flag.
 */
using System;

namespace Zennenex.Infrastructure.UserInterface.WinForms.BaseControls
{
    public interface IEntityManagementControlHandler
    {
        Boolean HasViewPermission { get; }
        Boolean HasEditPermission { get; }
        Boolean UserCanEditItems { get; }
        Boolean IsEditting { get; set; }
    }
}
