/*
 * One facture line: a ware under a menu with a quantity, unit price and priced description extras,
 * whose totals and combined description text are computed when read. Facture compares
 * AllDescriptions to decide whether two lines merge.
 */
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Server.ViewModels
{
    public class FactureContainer
    {
        #region Constructor

        public FactureContainer(int menuId, Ware ware, int quantity, int unitPrice)
        {
            MenuId = menuId;
            Ware = ware;
            // The ware's id and name are read once here, so later changes to the Ware object do
            // not update WareId or WareName; a null ware throws.
            WareId = ware.Id;
            WareName = ware.Name;
            Quantity = quantity;
            UnitPrice = unitPrice;
            Descriptions = new List<Description>();
            Description = "";
        }

        #endregion

        #region Properties

        public int Id { get; set; }
        public int RowNumber { get; set; }
        public int MenuId { get; set; }
        public Ware Ware { get; private set; }
        public int WareId { get; set; }
        public string WareName { get; set; }
        public double Quantity { get; set; }
        public int UnitPrice { get; set; }
        public string Description { get; set; }
        public List<Description> Descriptions { get; set; }

        /// <summary>
        /// Quantity is a double, so fractional amounts are allowed; the product is truncated, so
        /// 1.5 × 333 = 499.5 gives 499.
        /// </summary>
        public int TotalWarePrice { get { return (int)(Quantity * UnitPrice); } }
        /// <summary>
        /// Each extra's price is charged once per unit of quantity.
        /// </summary>
        public int TotalDescriptionsPrice { get { return (int)(Quantity * Descriptions.Sum(d => d.Price)); } }

        public string AllDescriptions
        {
            get
            {
                // Builds a string like "(Cheese, no onion)" from the description names followed by
                // the free-text Description; with neither present the result is an empty string.
                var returnString = "(";

                foreach (var item in Descriptions)
                    returnString += string.Format("{0}, ", item.Name);

                if (!string.IsNullOrEmpty(Description))
                    returnString += string.Format("{0}, ", Description);

                if (returnString.EndsWith(", "))
                    returnString = returnString.Remove(returnString.Length - 2);

                returnString += ")";
                return returnString.Equals("()") ? "" : returnString;
            }
        }

        #endregion
    }
}
