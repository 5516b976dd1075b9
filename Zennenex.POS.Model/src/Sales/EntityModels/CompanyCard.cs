/*
 * Maps COMPANY_CARD rows: a named card with a description, an account id and the Factures that
 * reference it. It follows the same layout as BankPos but has no device fields, and equality uses
 * Id alone.
 */
namespace Zennenex.POS.Model.Sales.EntityModels
{
    #region declarations

    using global::Zennenex.POS.Model;
    using global::Zennenex.POS.Model.ModelBase;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;


    #endregion declarations


    #region Product_Company_Cart #Migration-Done

    [Table("COMPANY_CARD")]
    public class CompanyCard : IEquatable<CompanyCard> , IBaseEntity
    {
        public CompanyCard()
        {
            // Factures starts as an empty set, so Factures can be added to a new card before
            // anything is loaded.
            this.Factures = new HashSet<Facture>();
        }

        [Key]
        [Column("COMPANY_CARD_ID")]
        public int Id { get; set; }

        [Column("COMPANY_CARD_NAME_VC")]
        [StringLength(100)]
        public string Name { get; set; }

        [Column("COMPANY_CARD_DESCRIPTION_VC")]
        [StringLength(500)]
        public string Descriptions { get; set; }

        [Column("ACCOUNT_ID")]
        public int AccountId { get; set; }
        /// <summary>
        /// These three fields have no Column attribute, so they map to columns named after the
        /// properties.
        /// </summary>
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        public virtual ICollection<Facture> Factures { get; set; }

        /// <summary>
        /// Equality uses Id only, so all unsaved cards with Id 0 match each other.
        /// </summary>
        public bool Equals(CompanyCard other)
        {
            return this.Id == other.Id;
        }
    }


    #endregion Product_Company_Cart Sales_Models.cs
}
