/*
 * Manages Pager entities by joining the generic management base with IPagerService, ucPagerList
 * and frmPager. The constructor registers this control as its own handler and reads the edit and
 * view permissions. getData supplies the full pager list from the service.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.Security;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Delivery.UserInterface.WinForms.Forms;
using Zennenex.POS.Delivery.UserInterface.WinForms.ListViews;
using Zennenex.POS.Model.Saloon.EntityModels;
using Zennenex.POS.Saloon.Business.Shared;

namespace Zennenex.POS.Delivery.UserInterface.WinForms.ManagementControls
{
    public class ucPagerManagement : ucBaseGenericEntityManagement<Pager, IPagerService, ucPagerList, frmPager>,
        IEntityManagementControlHandler
    {
        public bool HasEditPermission { get; private set; }
        public bool HasViewPermission { get; private set; }
        /// <summary>
        /// Returns true unconditionally, regardless of HasEditPermission.
        /// </summary>
        public bool UserCanEditItems => true;

        public ucPagerManagement()
        {
            setHandler(this);
            // Permissions are read once, in the constructor, so later permission changes are not
            // reflected.
            HasEditPermission = Controller.Instance.HasPermission(PermissionKeys.DELIVERY_MANAGE_DELIVERY_PAGERS);
            HasViewPermission = Controller.Instance.HasPermission(PermissionKeys.DELIVERY_VIEW_DELIVERY_PAGERS);
        }

        protected override List<Pager> getData()
        {
            // The service is resolved anew on each call, and every pager is returned without
            // filtering.
            return Zennenex.Infrastructure.DependencyInjection.Controller.GetService<IPagerService>().GetAll();
        }



    }
}
