/*
 * Maps a cost invoice header, with its item rows and ware rows as child collections and an
 * optional cost account. Separate flags and dates record whether the invoice has been saved to
 * inventory and to accounting. Read-only string properties turn the nullable dates and the account
 * into display text and fall back to "--" when a value is missing. Equality compares Id alone.
 */
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.POS.Model.ModelBase;
using Zennenex.Utility.Extenstion;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class CostFacture : IEquatable<CostFacture>, IBaseEntity
    {
        /// <summary>
        /// Creates both child collections empty, so rows can be added before the first save without
        /// null checks.
        /// </summary>
        public CostFacture()
        {
            this.CostFactureContainerItems = new HashSet<CostFactureContainerItem>();
            this.CostFactureContainerWares = new HashSet<CostFactureContainerWare>();
        }

        [Key]
        [Column("COST_FACTURE_ID")]
        public int Id { get; set; }

        [Column("FINANCIAL_YEAR_ID")]
        public int FinancialYearId { get; set; }

        /// <summary>
        /// Exposed as SerialNumber although the column is COST_FACTURE_NUMBER_IN; code outside this
        /// class should use the property name.
        /// </summary>
        [Column("COST_FACTURE_NUMBER_IN")]
        public int SerialNumber { get; set; }

        [Column("COST_FACTURE_OWNER_ID")]
        public int OwnerUserId { get; set; }

        [Column("COST_FACTURE_COST_ACCOUNT_ID")]
        public int? CostAccountId { get; set; }

        [Column("COST_FACTURE_TIMEDATE_DT")]
        public DateTime? Date { get; set; }

        [Column("COST_FACTURE_DESCRIPTION_VC"), StringLength(2000)]
        public string Descriptions { get; set; }

        /// <summary>
        /// This flag and the members below it have no Column attribute, unlike the fields above, so
        /// they map under their own property names.
        /// </summary>
        public bool IsInventorySaved { get; set; }

        public DateTime? InventorySaveDate { get; set; }

        public bool IsAccountingSaved { get; set; }

        public DateTime? AccountingSaveDate { get; set; }

        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }

        public virtual ICollection<CostFactureContainerItem> CostFactureContainerItems { get; set; }
        public virtual ICollection<CostFactureContainerWare> CostFactureContainerWares { get; set; }

        public virtual Account CostAccount { get; set; }

        /// <summary>
        /// Compares only Id, so two unsaved invoices that both still have Id 0 count as equal.
        /// </summary>
        public bool Equals(CostFacture other)
        {
            return this.Id == other.Id;
        }
        /// <summary>
        /// Returns "--" when Date is null; otherwise it passes the "YYYY/MM/DD" pattern to
        /// ToLocalizedString. The two save-date properties below follow the same rule.
        /// </summary>
        public string DateString
        {
            get
            {
                return this.Date.HasValue ? this.Date.Value.ToLocalizedString("YYYY/MM/DD") : "--";
            }
        }
        public string InventorySaveDateString
        {
            get
            {
                return this.InventorySaveDate.HasValue ? this.InventorySaveDate.Value.ToLocalizedString("YYYY/MM/DD") : "--";
            }
        }
        public string AccountingSaveDateString
        {
            get
            {
                return this.AccountingSaveDate.HasValue ? this.AccountingSaveDate.Value.ToLocalizedString("YYYY/MM/DD") : "--";
            }
        }

        /// <summary>
        /// Gives "--" only when CostAccount is null. A loaded account whose Name is null yields
        /// null, not the placeholder.
        /// </summary>
        public string CostAccountName 
        { 
            get 
            {
                if (this.CostAccount != null)
                    return this.CostAccount.Name;
                else
                    return "--";
            } 
        }
    }
}
