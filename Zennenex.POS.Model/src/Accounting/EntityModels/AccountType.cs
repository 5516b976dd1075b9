namespace Zennenex.POS.Model.Accounting.EntityModels
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Maps the ACCOUNT_TYPE table, the kinds an account can be of.
    /// </summary>
    [Table("ACCOUNT_TYPE")]
    public class AccountType
    {
        /// <summary>
        /// Starts Accounts empty so it can be filled before the row is saved.
        /// </summary>
        public AccountType()
        {
            Accounts = new HashSet<Account>();
        }
        [Column("ACCOUNT_TYPE_ID")]
        [Key]
        public int Id { get; set; }
        [Column("ACCOUNT_TYPE_NAME_VC")]
        public string Name { get; set; }
        [Column("HAS_CHILDREN_BL")]
        public bool HasChildren { get; set; }
        [Column("IS_MULTILEVEL_BL")]
        public bool IsMultiLevel { get; set; }
        /// <summary>
        /// Unlike the two flags above, these two are nullable, so readers must handle a row that
        /// leaves them unset.
        /// </summary>
        [Column("IS_LOSS_BL")]
        public bool? IsLoss { get; set; }
        [Column("IS_PROFIT_BL")]
        public bool? IsProfit { get; set; }
        public virtual ICollection<Account> Accounts { get; set; }
    }
}
