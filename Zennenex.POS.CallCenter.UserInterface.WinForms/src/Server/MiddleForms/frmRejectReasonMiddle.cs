/*
 * Binds the generic entity form to CallCenterRejectReason and its service; the empty constructor
 * leaves everything to the base.
 */
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.CallCenter;
using Zennenex.POS.CallCenter.Business.Shared.Common;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Server.MiddleForms
{
    public class frmRejectReasonMiddle : frmBaseGenericEntity<CallCenterRejectReason, ICallCenterRejectReasonService>
    {
        public frmRejectReasonMiddle()
        {
        }
    }
}
