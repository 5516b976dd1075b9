namespace Zennenex.LegacyInventory.UserInterface.WinForms.ListViews
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Zennenex.POS.Model.LegacyInventory.EntityModels;

    /// <summary>
    /// Part of the partial <see cref="ucDescriptionFormulaList"/> class, containing members related to Business Logic.
    /// </summary>
    public partial class ucDescriptionFormulaList
    {
        /// <summary>
        /// Filled in SetGridColumns outside design time; the storage-site combo column binds to it
        /// as its DataSource.
        /// </summary>
        private List<Inventory> _inventories;
    }
}
