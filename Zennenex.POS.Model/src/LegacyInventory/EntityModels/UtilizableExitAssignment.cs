using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;
using Zennenex.Utility.Extenstion;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// A stock exit charged to a cost account, with one container per item taken out.
    /// </summary>
    public class UtilizableExitAssignment : IEquatable<UtilizableExitAssignment>,
                                                    IBaseEntity
    {
        #region Constructors

        /// <summary>
        /// Containers start empty so that lines can be added before the exit is saved.
        /// </summary>
        public UtilizableExitAssignment()
        {
            // Unlike purchase lines, exit lines carry no price. The cost is not computed in this
            // type.
            this.UtilizableExitAssignmentContainers = new HashSet<UtilizableExitAssignmentContainer>();
        }

        #endregion //Constructors

        #region Properties
        ///<summary>
        /// gets primary key
        /// </summary>
        [Column("UTILIZABLE_EXIT_ASSIGNMENT_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// gets foreign key 
        /// </summary>
        [Column("FINANCIAL_YEAR_ID")]
        public int FinancialYearId { get; set; }

        /// <summary>
        /// gets the respected serial number
        /// </summary>
        [Column("UTILIZABLE_EXIT_ASSIGNMENT_NUMBER_IN")]
        public int SerialNumber { get; set; }

        /// <summary>
        /// gets the user id 
        /// </summary>
        [Column("UTILIZABLE_EXIT_ASSIGNMENT_OWNER_ID")]
        public int OwnerUserId { get; set; }

        /// <summary>
        /// gets the account Id from <see cref="Account"/>
        /// which is the accounting account to generate payments for
        /// </summary>
        [Column("UTILIZABLE_EXIT_ASSIGNMENT_COST_ACCOUNT_ID")]
        public int CostAccountId { get; set; }

        /// <summary>
        /// gets the date
        /// </summary>
        [Column("UTILIZABLE_EXIT_ASSIGNMENT_TIMEDATE_DT")]
        public DateTime? Date { get; set; }

        /// <summary>
        /// gets the description if there is any
        /// </summary>
        [Column("UTILIZABLE_EXIT_ASSIGNMENT_DESCRIPTION_VC")]
        [StringLength(2000)]
        public string Descriptions { get; set; }

        /// <summary>
        /// gets or sets that if this purchase facture is saved
        /// to the stock
        /// </summary>
        public bool IsInventorySaved { get; set; }

        /// <summary>
        /// gets or sets the shipping date
        /// </summary>
        public DateTime? InventorySaveDate { get; set; }

        /// <summary>
        /// gets or sets that if this purchase facture is saved
        /// to the accounting
        /// </summary>
        public bool IsAccountingSaved { get; set; }

        /// <summary>
        /// gets or sets the invoice date
        /// </summary>
        public DateTime? AccountingSaveDate { get; set; }

        /// <summary>
        /// gets or sets the branch ID on which this record was initially created
        /// </summary>
        public int? BranchId { get; set; }

        /// <summary>
        /// gets or sets the branchEntityId on which this record was initially created
        /// </summary>
        public int? BranchEntityId { get; set; }
       
        /// <summary>
        /// gets or sets the related containers
        /// </summary>
        public virtual ICollection<UtilizableExitAssignmentContainer> UtilizableExitAssignmentContainers { get; set; }

        #endregion //Properties

        #region Method

        /// <summary>
        /// Indicates whether the current utilizable exit assignment is equal to an 
        /// other utilizable exit assignment object.
        /// </summary>
        /// <param name="other">An object to compare with the current
        /// object</param>
        /// <returns> true if the current UtilizableExitAssignment is equal to the other parameter; 
        /// otherwise, false</returns>
        public bool Equals(UtilizableExitAssignment other)
        {
            // Equality is by key alone. Two unsaved exits with Id 0 compare equal.
            return this.Id == other.Id;
        }

        #endregion //Method

        #region Properties

        /// <summary>
        /// gets the date presneted as localized
        /// </summary>
        public string DateString => this.Date.HasValue ? this.Date.Value.ToLocalizedString("YYYY/MM/DD") : "--";

        /// <summary>
        /// gets the inventory save date as a string representation
        /// </summary>
        public string InventorySaveDateString => this.InventorySaveDate.HasValue ? this.InventorySaveDate.Value.ToLocalizedString("YYYY/MM/DD") : "--";

        /// <summary>
        /// gets the accounting save date as a string
        /// representation
        /// </summary>
        public string AccountingSaveDateString => this.AccountingSaveDate.HasValue ? this.AccountingSaveDate.Value.ToLocalizedString("YYYY/MM/DD") : "--";


        #endregion //Properties
    }//class
}//ns
