/*
 * Management screen for CompanyCard entities, made by closing the generic base management control
 * over the CompanyCard service, list view and form. The constructor sets the control as its own
 * handler and reads edit and view rights from codes 442 and 441.
 */
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.Infrastructure.Security;
using Zennenex.POS.Sales.UserInterface.WinForms.ListViews;
using Zennenex.POS.Sales.UserInterface.WinForms.Forms;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.UserInterface.WinForms.ManagementControls
{
    public class ucCompanyCardManagement : ucBaseGenericEntityManagement<CompanyCard, ICompanyCardService, ucCompanyCardList, frmCompanyCard>, IEntityManagementControlHandler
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


        public ucCompanyCardManagement()
        {
            this.setHandler(this);
            // These checks run once, so the control keeps the rights the user had when it was
            // created.
            HasEditPermission = Controller.Instance.HasPermission(442);
            HasViewPermission = Controller.Instance.HasPermission(441);
        }
    }
}
