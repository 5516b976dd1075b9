/*
 * Closes the generic management control over the purchase facture container entity, its service
 * interface, list control and edit form. No members are added, so all behaviour comes from
 * ucBaseGenericEntityManagement.
 */
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.Infrastructure;
using Zennenex.Infrastructure.UserInterface.WinForms;
using Zennenex.LegacyInventory.UserInterface.WinForms.Forms;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.UserInterface.WinForms.ListViews;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.ManagementControls
{
    public class ucPurchaseFactureContainerManagement : ucBaseGenericEntityManagement<PurchaseFactureContainer, IPurchaseFactureContainerService, ucPurchaseFactureContainerList, frmPurchaseFactureContainer>
    { }
}
