namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    using System.Windows.Forms;

    using Zennenex.Infrastructure.BusinessLogic;
    using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;

    using Zennenex.LegacyInventory.Business.Shared;
    using Zennenex.LegacyInventory.Model;

    public partial class ucCostFactureContainerWareList
    {

    }
}
