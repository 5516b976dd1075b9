/*
 * Management screen for BankPos entities, built by giving the generic base management control the
 * BankPos service, list and edit form. The control registers itself as its own handler. The edit
 * and view rights come from permission codes 440 and 439.
 */
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.Infrastructure.Security;
using Zennenex.POS.Sales.UserInterface.WinForms.ListViews;
using Zennenex.POS.Sales.UserInterface.WinForms.Forms;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.UserInterface.WinForms.ManagementControls
{
    public class ucBankPosManagement : ucBaseGenericEntityManagement<BankPos, IBankPosService, ucBankPosList, frmBankPos>, IEntityManagementControlHandler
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


        public ucBankPosManagement()
        {
            this.setHandler(this);
            // Rights are read only once, here, so a later change to the user's permissions is not
            // reflected until a new control is created.
            HasEditPermission = Controller.Instance.HasPermission(440);
            HasViewPermission = Controller.Instance.HasPermission(439);
        }
    }
}
