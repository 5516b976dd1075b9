using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// Defines a set of commodities considered in the restaurant.
    /// mapped to db
    /// </summary>
    [Table("MENU")]
    public class Menu : IEquatable<Menu> ,ICloneable
    {
        #region Constructors

        /// <summary>
        /// Collections start empty so that Add on a new menu works before it is loaded from the
        /// database.
        /// </summary>
        public Menu()
        {
            this.CostFactureContainerWares = new HashSet<CostFactureContainerWare>();
            this.MenuContainers = new HashSet<MenuContainer>();
            this.WareFormulas = new HashSet<WareFormula>();
        }

        #endregion //Constructors

        #region Properties

        /// <summary>
        /// gets the primary key
        /// </summary>
        [Column("MENU_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// gets or sets the respected Menu name
        /// </summary>
        [Column("MENU_NAME_VC")]
        [StringLength(50)]
        public string Name { get; set; }

        /// <summary>
        /// gets or sets the descriptions for the respected item if any
        /// </summary>
        [StringLength(80)]
        [Column("MENU_DESCRIPTION_VC")]
        public string Descriptions { get; set; }

        /// <summary>
        /// gets or sets the branch ID on which this record was initially created
        /// </summary>
        public int? BranchId { get; set; }

        /// <summary>
        /// gets or sets the branchEntityId on which this record was initially created
        /// </summary>
        public int? BranchEntityId { get; set; }

        /// <summary>
        /// Indicates that is this menu is correlated to the `Server`
        /// </summary>
        public bool IsDefinedOnServer { get; set; }

        #region Relations

        /// <summary>
        /// gets or sets the cost Factore Container Wares 
        /// </summary>
        public virtual ICollection<CostFactureContainerWare> CostFactureContainerWares { get; set; }

        /// <summary>
        /// gets or sets the collection of menu containers
        /// </summary>
        public virtual ICollection<MenuContainer> MenuContainers { get; set; }

        /// <summary>
        /// gets or sets the ware formuals
        /// </summary>
        public virtual ICollection<WareFormula> WareFormulas { get; set; }

        #endregion //Relations

        #endregion //mapped to db

        /// <summary>
        /// Indicates whether the current menu is equal to an 
        /// other menu object.
        /// </summary>
        /// <param name="other">An object to compare with the current
        /// object</param>
        /// <returns> true if the current Menu is equal to the other parameter; 
        /// otherwise, false</returns>
        public bool Equals(Menu other)
        {
            // Only the key is compared, so two menus with the same Id are equal even if their
            // names or containers differ.
            return this.Id == other.Id;
        }

        /// <summary>
        /// Clones the menu object
        /// </summary>
        /// <returns>a copy of menu</returns>
        public object Clone()
        {
            // Copies the scalar columns only. The Cost Facture and Ware Formula collections of the
            // copy stay empty.
            var inventory = new Menu
            {
                Id = this.Id,
                Name = this.Name,
                Descriptions = this.Descriptions,
                BranchId = this.BranchId,
                BranchEntityId = this.BranchEntityId,
                IsDefinedOnServer = this.IsDefinedOnServer
            };

            // Each container is cloned through MenuContainer.Clone, so the copy holds new
            // container objects rather than shared ones.
            foreach (var item in MenuContainers)
                inventory.MenuContainers.Add(item.Clone() as MenuContainer);

            // The copy keeps the same Id. Adding it to a context as a new row would reuse the
            // original key.
            return inventory;
        }
    }//class
}//ns Model
