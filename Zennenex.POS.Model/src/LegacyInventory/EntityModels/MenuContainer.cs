using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// A menu line that joins one ware to one menu, with its prices.
    /// </summary>
    [Table("MENU_CONTAINER")]
    public class MenuContainer : IEquatable<MenuContainer> , ICloneable
    {
        /// <summary>
        /// gets or sets the primary key
        /// </summary>
        [Column("MENU_CONTAINER_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// gets or sets the menu foreign key
        /// </summary>
        [Column("MENU_ID")]
        public int MenuId { get; set; }

        /// <summary>
        /// gets or sets the respected ware in menu
        /// </summary>
        [Column("WARE_ID")]
        public int WareId { get; set; }

        /// <summary>
        /// gets or sets the price
        /// </summary>
        [Column("WARE_PRICE_IN")]
        public int Price { get; set; }

        /// <summary>
        /// gets or sets the 2nd Price
        /// </summary>
        [Column("WARE_PRICE2_IN")]
        public int? Price2 { get; set; }

        /// <summary>
        /// gets or sets the menu
        /// </summary>
        public virtual Menu Menu { get; set; }

        /// <summary>
        /// gets or sets the ware
        /// </summary>
        public virtual Ware Ware { get; set; }

        /// <summary>
        /// gets or sets the branch ID on which this record was initially created
        /// </summary>
        public int? BranchId { get; set; }

        /// <summary>
        /// gets or sets the branchEntityId on which this record was initially created
        /// </summary>
        public int? BranchEntityId { get; set; }

        #region Properties

        /// <summary>
        /// gets the warename
        /// </summary>
        public string WareName => (this.Ware != null) ? this.Ware.Name : "--";

        /// <summary>
        /// Gets ware category name
        /// </summary>
        public string WareCategoryName => (this.Ware == null) ? 
                                          "--" : 
                                          (this.Ware.WareCategory != null) ? this.Ware.WareCategory.Name : "--";

        #endregion //Properties

        #region Method
        /// <summary>
        /// Indicates whether the current menu container is equal to an 
        /// other menu container object.
        /// </summary>
        /// <param name="other">An object to compare with the current
        /// object</param>
        /// <returns> true if the current MenuContainer is equal to the other parameter; 
        /// otherwise, false</returns>
        public bool Equals(MenuContainer other)
        {
            // All three keys must match. A row moved to another menu or ware is no longer equal,
            // even with the same Id.
            return this.Id == other.Id && 
                this.MenuId == other.MenuId && 
                this.WareId == other.WareId;
        }

        /// <summary>
        /// Clones the menu container object
        /// </summary>
        /// <returns>a copy of menu container</returns>
        public object Clone()
        {
            // The Menu and Ware navigation properties are not copied. On the clone, WareName and
            // WareCategoryName return "--" until Ware is set.
            return new MenuContainer
            {
                Id = this.Id,
                MenuId = this.MenuId,
                WareId = this.WareId,                
                Price = this.Price,
                Price2 = this.Price2
            };
        }
        #endregion //Method

    }//class
}//ns
