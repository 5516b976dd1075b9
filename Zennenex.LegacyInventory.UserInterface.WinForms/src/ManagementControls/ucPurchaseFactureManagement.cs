/*
 * Closes the generic management control over PurchaseFacture, IPurchaseFactureService, its list
 * control and its form. There is no body of its own, so behaviour comes from the base class.
 */
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.UserInterface.WinForms.ListViews;
using Zennenex.LegacyInventory.UserInterface.WinForms.Forms;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.ManagementControls
{
    public class ucPurchaseFactureManagement : ucBaseGenericEntityManagement<PurchaseFacture, IPurchaseFactureService,
        ucPurchaseFactureList, frmPurchaseFacture>
    {

    }
}
