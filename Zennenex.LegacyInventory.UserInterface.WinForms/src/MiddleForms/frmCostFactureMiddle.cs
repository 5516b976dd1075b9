/*
 * Closes the generic entity form over CostFacture and ICostFactureService. The constructor is
 * empty, so the form's fields and behaviour come from frmBaseGenericEntity.
 */
using System.Windows.Forms;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.MiddleForms
{
    public class frmCostFactureMiddle : frmBaseGenericEntity<CostFacture, ICostFactureService>
    {
        public frmCostFactureMiddle()
        {
        }
    }
}
