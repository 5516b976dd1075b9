/*
 * A plain dialog built on frmBaseDialog rather than on the generic entity form. It is bound to no
 * entity or service type, and its constructor adds nothing.
 */
using System.Windows.Forms;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.MiddleForms
{
    public class frmSelectGiveFoodPlaceMiddle : Zennenex.Infrastructure.UserInterface.WinForms.BaseControls.frmBaseDialog
    {
        public frmSelectGiveFoodPlaceMiddle()
        {
        }
    }
}
