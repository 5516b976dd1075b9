/*
 * Closes the generic list form over the reject-reason types: the CallCenterRejectReason entity,
 * its service, the ucRejectReasonList grid and the frmRejectReason editor. The empty constructor
 * adds no behaviour.
 */
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.CallCenter;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.UserInterface.WinForms.Server.ListViews;
using Zennenex.POS.CallCenter.UserInterface.WinForms.Server.Forms;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Server.MiddleForms
{
    public class frmRejectReasonListMiddle :
        frmBaseGenericEntityList<CallCenterRejectReason, ICallCenterRejectReasonService, ucRejectReasonList, frmRejectReason>
    {
        public frmRejectReasonListMiddle()
        {
        }
    }
}
