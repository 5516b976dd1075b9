/*
 * Stores an exit assignment that links a source inventory and a destination inventory within a
 * financial year. Its goods rows are kept in ExitAssignmentContainers. Column attributes tie most
 * properties to upper-case legacy columns. The flag and date pairs record whether and when
 * inventory saving and accounting saving took place. Read-only display properties turn the
 * nullable dates and the Inventory navigations, which may not be loaded, into text, falling back
 * to "--". Equality compares Id only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.Utility.Extenstion;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// A model class that represents an exit assignment in a point of sale's inventory.
    /// </summary>
    public class ExitAssignment : IEquatable<ExitAssignment>, IBaseEntity
    {
        #region Ctors
        /// <summary>
        /// Creates a new instance of the ExitAssignment class.
        /// </summary>
        public ExitAssignment()
        {
            // Starts the row collection empty so rows can be added to a new assignment before it
            // is saved or loaded; the setter can still replace it, including with null.
            ExitAssignmentContainers = new HashSet<ExitAssignmentContainer>();
        }
        #endregion


        #region Properties
        /// <summary>
        /// Primary key, mapped to EXIT_ASSIGNMENT_ID; Equals compares instances by this value
        /// alone.
        /// </summary>
        [Column("EXIT_ASSIGNMENT_ID")]
        [Key]
        public int Id { get; set; }

        [Column("FINANCIAL_YEAR_ID")]
        public int FinancialYearId { get; set; }

        /// <summary>
        /// Stored in EXIT_ASSIGNMENT_NUMBER_IN, so raw queries must use that column name rather
        /// than the property name.
        /// </summary>
        [Column("EXIT_ASSIGNMENT_NUMBER_IN")]
        public int SerialNumber { get; set; }

        [Column("SOURCE_INVENTORY_ID")]
        public int SourceInventoryId { get; set; }

        [Column("DESTINATION_INVENTORY_ID")]
        public int DestinationInventoryId { get; set; }

        /// <summary>
        /// Nullable; DateString shows "--" while it is unset.
        /// </summary>
        [Column("EXIT_ASSIGNMENT_TIMEDATE_DT")]
        public DateTime? Date { get; set; }

        [Column("REQUEST_TIMEDATE_DT")]
        public DateTime? RequestDate { get; set; }

        [Column("REQUEST_NUMBER_IN")]
        public int? RequestSerialNumber { get; set; }

        [Column("EXIT_ASSIGNMENT_OWNER_ID")]
        public int OwnerUserId { get; set; }

        [Column("EXIT_ASSIGNMENT_DESCRIPTION_VC")]
        [StringLength(2000)]
        public string Descriptions { get; set; }

        /// <summary>
        /// Paired with InventorySaveDate, just as IsAccountingSaved is paired with
        /// AccountingSaveDate; each date is rendered by its own display property below.
        /// </summary>
        public bool IsInventorySaved { get; set; }

        public DateTime? InventorySaveDate { get; set; }

        public bool IsAccountingSaved { get; set; }

        public DateTime? AccountingSaveDate { get; set; }

        public int? BranchId { get; set; }

        public int? BranchEntityId { get; set; }

        public virtual ICollection<ExitAssignmentContainer> ExitAssignmentContainers { get; set; }

        /// <summary>
        /// Compares Id only, so two instances that differ in every other field are equal when their
        /// ids match, and two new unsaved instances that both still have Id 0 also compare equal.
        /// </summary>
        public bool Equals(ExitAssignment other)
        {
            return this.Id == other.Id;
        }
        #endregion

        #region DisplayProperties
        /// <summary>
        /// Formats Date through the ToLocalizedString extension with the pattern "YYYY/MM/DD", or
        /// returns "--" when Date is null; the two save-date properties below follow the same rule
        /// for their own dates.
        /// </summary>
        public string DateString
        {
            get
            {
                if (Date.HasValue)
                {
                    return Date.Value.ToLocalizedString("YYYY/MM/DD");
                }
                else
                {
                    return "--";
                }
            }
        }
        public string InventorySaveDateString
        {
            get
            {
                if (InventorySaveDate.HasValue)
                {
                    return InventorySaveDate.Value.ToLocalizedString("YYYY/MM/DD");
                }
                else
                {
                    return "--";
                }
            }
        }
        public string AccountingSaveDateString
        {
            get
            {
                if (AccountingSaveDate.HasValue)
                {
                    return AccountingSaveDate.Value.ToLocalizedString("YYYY/MM/DD");
                }
                else
                {
                    return "--";
                }
            }
        }
        /// <summary>
        /// Returns "--" both when SourceInventory is not loaded and when its Name is null, so a
        /// caller cannot tell the two cases apart; DestinationInventoryName does the same for the
        /// other inventory.
        /// </summary>
        public string SourceInventoryName
        {
            get
            {
                if (SourceInventory == null || SourceInventory.Name == null)
                {
                    return "--";
                }
                else
                {
                    return SourceInventory.Name;
                }
            }
        }
        public string DestinationInventoryName
        {
            get
            {
                if (DestinationInventory == null || DestinationInventory.Name == null)
                {
                    return "--";
                }
                else
                {
                    return DestinationInventory.Name;
                }
            }
        }
        #endregion

        #region Virtuals
        /// <summary>
        /// Declared virtual so Entity Framework can override these navigations for lazy loading;
        /// otherwise they stay null unless loaded or assigned, which sends the name properties
        /// above to "--".
        /// </summary>
        public virtual Inventory SourceInventory { get; set; }
        public virtual Inventory DestinationInventory { get; set; }
        #endregion


    }
}
