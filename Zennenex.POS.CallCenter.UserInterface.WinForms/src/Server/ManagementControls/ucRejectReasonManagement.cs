/*
 * Manages CallCenterRejectReason entities through the generic management base, tying together the
 * service, list control and edit form. The constructor registers the control as its own handler
 * and computes edit and view permissions once. Each permission needs the call centre active, the
 * node type Server, and its securable item granted. UserCanEditItems re-reads the global settings
 * on every get and checks only the first two conditions.
 */
using Zennenex.Infrastructure.Security;
using Zennenex.POS.Model.SettingController.EntityModels;
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.POS.Model.CallCenter;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.UserInterface.WinForms.Server.ListViews;
using Zennenex.POS.CallCenter.UserInterface.WinForms.Server.Forms;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Server.ManagementControls
{
    public class ucRejectReasonManagement :
        ucBaseGenericEntityManagement<CallCenterRejectReason, ICallCenterRejectReasonService, ucRejectReasonList, frmRejectReason>,
        IEntityManagementControlHandler
    {
        public ucRejectReasonManagement()
        {
            // Passes this control to the base as its IEntityManagementControlHandler.
            setHandler(this);

            var globalSetting = Zennenex.Infrastructure.DependencyInjection.Controller.GetService<ISettingControllerService>().GlobalSettings;
            // Evaluated only here; later changes to settings or granted permissions are not
            // reflected, as the setters are private.
            HasEditPermission = ((globalSetting.CallCenterIsActive) && (globalSetting.CallCenterNodeType == ClientServerNodeType.Server) && (Controller.Instance.HasPermission(SecurableItems.CreateEditDeleteCallCenterRejectReason)));
            HasViewPermission = ((globalSetting.CallCenterIsActive) && (globalSetting.CallCenterNodeType == ClientServerNodeType.Server) && (Controller.Instance.HasPermission(SecurableItems.ViewCallCenterRejectReasonList)));
        }

        public bool HasEditPermission
        {
            get;
            private set;
        }

        public bool HasViewPermission
        {
            get;
            private set;
        }

        #region IEntityManagementControlHandler Members

        public bool UserCanEditItems
        {
            get
            {
                // Read afresh each time, unlike the two permission properties.
                var globalSetting = Zennenex.Infrastructure.DependencyInjection.Controller.GetService<ISettingControllerService>().GlobalSettings;
                return ((globalSetting.CallCenterIsActive) && (globalSetting.CallCenterNodeType == ClientServerNodeType.Server));
            }
        }

        #endregion
    }
}
