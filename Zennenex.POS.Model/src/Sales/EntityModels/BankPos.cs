/*
 * Maps rows of the BANK_POS table: a named device with a description, an account id, an optional
 * IP address and availability flag, a type id and the Factures that reference it. Two instances
 * are equal when their Id matches.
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


    #region Product_Bank  #Migration-Done



    [Table("BANK_POS")]
    public class BankPos : IEquatable<BankPos> , IBaseEntity
    {
        public BankPos()
        {
            // Factures starts as an empty set, so code can add to it on a new instance without a
            // null check.
            this.Factures = new HashSet<Facture>();
        }

        [Key]
        [Column("BANK_POS_ID")]
        public int Id { get; set; }

        [Column("BANK_POS_NAME_VC")]
        [StringLength(100)]
        public string Name { get; set; }

        [Column("BANK_POS_DESCRIPTION_VC")]
        [StringLength(500)]
        public string Descriptions { get; set; }

        [Column("ACCOUNT_ID")]
        public int AccountId { get; set; }

        [Column("BANK_POS_IS_DEVICE_AVAILABLE_BL")]
        public bool? DeviceIsAvailable { get; set; }

        /// <summary>
        /// Capped at 20 characters, so a dotted IPv4 address of at most 15 characters fits.
        /// </summary>
        [Column("BANK_POS_TERMINAL_IP_ADDRESS_VC")]
        [StringLength(20)]
        public string DeviceIpAddress { get; set; }

        /// <summary>
        /// { "IRAN_POOYA" , "DOREX" }
        /// </summary>
        [Column("BANK_POS_TYPE_ID")]
        public int BankPosTypeId { get; set; }

        [Column("Bank_POS_Status")]
        public bool? Status { get; set; }

        /// <summary>
        /// BranchId, BranchEntityId and IsDefinedOnServer have no Column attribute, so they map to
        /// columns named after the properties.
        /// </summary>
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        public virtual ICollection<Facture> Factures { get; set; }

        /// <summary>
        /// Compares Id alone, so two unsaved instances that both still have Id 0 count as equal.
        /// </summary>
        public bool Equals(BankPos other)
        {
            return this.Id == other.Id;
        }

    }


    #endregion Product_Bank Sales_Models.cs
}
