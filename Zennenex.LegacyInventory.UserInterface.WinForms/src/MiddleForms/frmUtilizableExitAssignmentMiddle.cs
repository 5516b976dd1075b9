/*
 * Closes the generic entity form over UtilizableExitAssignment and
 * IUtilizableExitAssignmentService. The constructor is empty, so behaviour comes from
 * frmBaseGenericEntity.
 */
using System.Windows.Forms;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.MiddleForms
{
    public class frmUtilizableExitAssignmentMiddle : frmBaseGenericEntity<UtilizableExitAssignment, IUtilizableExitAssignmentService>
    {
        public frmUtilizableExitAssignmentMiddle()
        {
        }
    }
}
