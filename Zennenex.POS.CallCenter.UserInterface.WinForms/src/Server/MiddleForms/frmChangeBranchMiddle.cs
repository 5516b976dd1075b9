/*
 * A dialog form derived from frmBaseDialog; its constructor is empty, so all behaviour comes from
 * the base.
 */
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.CallCenter;
using Zennenex.POS.CallCenter.Business.Shared.Server;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Server.MiddleForms
{
    public class frmChangeBranchMiddle : frmBaseDialog
    {
        public frmChangeBranchMiddle()
        {
        }
    }
}
