namespace Zennenex.POS.Model.Accounting.EntityModels
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Zennenex.POS.Model.ModelBase;

    /// <summary>
    /// Maps the ACCOUNT table: one account of the chart, under an optional parent account.
    /// </summary>
    [Table("ACCOUNT")]
    public class Account : IBaseEntity, ICentralizableEntity
    {
        public Account()
        {
            ChildAccounts = new HashSet<Account>();
            Articles = new HashSet<Article>();
        }
        [Column("ACCOUNT_ID")]
        [Key]
        public int Id { get; set; }
        [Column("ACCOUNT_NUMBER_IN")]
        public int? Number { get; set; }
        [Column("ACCOUNT_NAME_VC")]
        public string Name { get; set; }
        [Column("ACCOUNT_TYPE_ID")]
        public int AccountTypeId { get; set; }
        [Column("PARENT_ACCOUNT_ID")]
        public int? ParentId { get; set; }
        [Column("ACCOUNT_DESCRIPTION_VC")]
        public string Descriptions { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        public virtual AccountType AccountType { get; set; }
        public virtual Account ParentAccount { get; set; }
        public virtual ICollection<Account> ChildAccounts { get; set; }
        public virtual ICollection<Article> Articles { get; set; }
    }
}
