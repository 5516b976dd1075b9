/*
 * Management screen for reservation ceremony types. It ties the generic base control to the
 * ReservationCermonyType service, its list and its edit form, and is registered as its own
 * handler. Edit and view rights come from permission codes 444 and 443.
 */
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.Infrastructure.Security;
using Zennenex.POS.Sales.UserInterface.WinForms.ListViews;
using Zennenex.POS.Sales.UserInterface.WinForms.Forms;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.UserInterface.WinForms.ManagementControls
{
    public class ucCeremonyTypeManagement : ucBaseGenericEntityManagement<ReservationCermonyType, IReservationCermonyTypeService, ucCeremonyTypeList, frmCeremonyType>, IEntityManagementControlHandler
    {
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

        public bool UserCanEditItems
        {
            get
            {
                return true;
            }
        }


        public ucCeremonyTypeManagement()
        {
            this.setHandler(this);
            // Both flags are fixed at construction, and UserCanEditItems returns true
            // independently of either of them.
            HasEditPermission = Controller.Instance.HasPermission(444);
            HasViewPermission = Controller.Instance.HasPermission(443);
        }
    }
}
