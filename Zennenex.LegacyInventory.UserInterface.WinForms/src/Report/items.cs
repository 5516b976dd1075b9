using System.Data;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.Report
{
    /// <summary>
    /// Data set of the item-request print: one itemContainers row per requested item.
    /// </summary>
    public class items : DataSet
    {
        public items()
        {
            itemContainers = new DataTable("itemContainers");
            itemContainers.Columns.Add("ItemId", typeof(int));
            itemContainers.Columns.Add("ItemName", typeof(string));
            itemContainers.Columns.Add("ItemUnitName", typeof(string));
            itemContainers.Columns.Add("RequestedQuantity", typeof(double));
            itemContainers.Columns.Add("AcceptedQuantity", typeof(double));
            itemContainers.Columns.Add("DeliveredQuantity", typeof(double));
            // UnitPrice is an int column, so it holds whole amounts only, while the quantities
            // above are doubles.
            itemContainers.Columns.Add("UnitPrice", typeof(int));
            Tables.Add(itemContainers);
        }

        /// <summary>
        /// This is set once in the constructor, and the same table is also in Tables.
        /// </summary>
        public DataTable itemContainers { get; private set; }
    }
}
