namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    using System.Windows.Forms;

    using Zennenex.Infrastructure.BusinessLogic;
    using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;

    using Zennenex.LegacyInventory.Business.Shared;
    using Zennenex.POS.Model.LegacyInventory.EntityModels;

    public partial class ucCostFactureContainerWareList
    {

    }
}
