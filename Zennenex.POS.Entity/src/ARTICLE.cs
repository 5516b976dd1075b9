/*
 * Holds one line of an accounting bill, linking an ACCOUNTING_BILL and an ACCOUNT by both ID and
 * navigation property. It also carries a row number and an optional price and description.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public class ARTICLE
    {
        public int ARTICLE_ID { get; set; }
        public int ACCOUNTING_BILL_ID { get; set; }
        public int ACCOUNT_ID { get; set; }
        public Nullable<int> ARTICLE_TYPE { get; set; }
        public Nullable<int> FOREIGN_ID { get; set; }
        public int ARTICLE_ROW_NUMBER_IN { get; set; }
        /// <summary>
        /// This is a nullable long, so it can hold amounts past int.MaxValue (2,147,483,647), such
        /// as 3,000,000,000.
        /// </summary>
        public Nullable<long> ARTICLE_PRICE_IN { get; set; }
        public string ARTICLE_DESCRIPTION_VC { get; set; }
    
        public virtual ACCOUNT ACCOUNT { get; set; }
        public virtual ACCOUNTING_BILL ACCOUNTING_BILL { get; set; }
    }
}
