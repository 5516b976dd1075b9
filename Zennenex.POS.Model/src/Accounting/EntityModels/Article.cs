namespace Zennenex.POS.Model.Accounting.EntityModels
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Maps the ARTICLE table: one line of an accounting bill, on one account. ArticleTypeId and
    /// ForeignId name the document the line was made for.
    /// </summary>
    [Table("ARTICLE")]
    public class Article
    {
        [Column("ARTICLE_ID")]
        [Key]
        public int Id { get; set; }
        [Column("ACCOUNTING_BILL_ID")]
        public int AccountingBillId { get; set; }
        [Column("ACCOUNT_ID")]
        public int AccountId { get; set; }
        [Column("ARTICLE_TYPE")]
        public int? ArticleTypeId { get; set; }
        [Column("FOREIGN_ID")]
        public int? ForeignId { get; set; }
        [Column("ARTICLE_ROW_NUMBER_IN")]
        public int RowNumber { get; set; }
        [Column("ARTICLE_PRICE_IN")]
        public long? Price { get; set; }
        [Column("ARTICLE_DESCRIPTION_VC")]
        public string Descriptions { get; set; }

        public virtual Account Account { get; set; }
        public virtual AccountingBill AccountingBill { get; set; }
    }
}
