/*
 * Entity form for users; all of its behaviour comes from the generic base form bound to
 * IUserService.
 */
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Security.Business.Shared;

namespace Zennenex.POS.Security.UserInterface.WinForms.Forms
{
    public class frmUserMiddle : frmBaseGenericEntity<User, IUserService>
    {
        public frmUserMiddle()
        {
        }
    }
}
