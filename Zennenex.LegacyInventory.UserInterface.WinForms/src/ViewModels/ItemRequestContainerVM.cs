/*
 * Holds one display row of an item request container.
 */
using System;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.ViewModels
{
    public class ItemRequestContainerVM : IEquatable<ItemRequestContainerVM>
    {
        public int Id { get; set; }

        public int ItemId { get; set; }

        public string ItemName { get; set; }

        public string ItemUnitName { get; set; }

        public int ItemCategoryId { get; set; }

        public int RowNumber { get; set; }

        public double RequestedQuantity { get; set; }

        public double AcceptedQuantity { get; set; }

        public double DeliveredQuantity { get; set; }

        public int UnitPrice { get; set; }

        /// <summary>
        /// Equality looks only at Id, so two rows with the same Id but different quantities or
        /// prices count as equal.
        /// </summary>
        public bool Equals(ItemRequestContainerVM other)
        {
            return this.Id == other.Id;
        }
    }
}
