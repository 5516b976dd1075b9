/*
 * Describes one row returned by the GetDataFacture stored function, with one settable property per
 * result column, which Entity Framework fills through the mapping in the embedded model. Most
 * columns are nullable so that a database null can be held. DatePersian adds a read-only formatted
 * view of Date for display.
 */
using System;
using Zennenex.Reporting.Base.Model;
using Zennenex.Utility.Extenstion;

namespace Zennenex.Reporting.POS.FactureOverviewReport.Model
{
    public class DataFacture : EntityBase
    {
        /// <summary>
        /// Non-nullable, so every row the function returns must supply this column.
        /// </summary>
        public int PrimaryId { get; set; }
        public Nullable<int> Id { get; set; }
        public Nullable<int> BranchId { get; set; }
        public string BranchName { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<int> ServiceKind { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<System.DateTime> DeleteDate { get; set; }
        public Nullable<int> FacturePrintCount { get; set; }
        public Nullable<int> OrderPrintCount { get; set; }
        public string Descriptions { get; set; }
        public Nullable<bool> IsDelivered { get; set; }
        public Nullable<System.DateTime> DeliverDate { get; set; }
        public Nullable<int> FactureOutputId { get; set; }
        public string FactureOutputName { get; set; }
        public Nullable<int> MemberId { get; set; }
        public string MemberName { get; set; }
        public Nullable<int> MemberRegionId { get; set; }
        public string MemberRegionName { get; set; }
        public string MemberTell { get; set; }
        public string MemberAddress { get; set; }
        public string FactureAddress { get; set; }
        public Nullable<bool> IsDebit { get; set; }
        public Nullable<bool> IsPaidOff { get; set; }
        public Nullable<System.DateTime> PayoffDate { get; set; }
        public Nullable<int> PayoffUserId { get; set; }
        public string PayoffUserName { get; set; }
        public Nullable<double> WaresTotalPrice { get; set; }
        public Nullable<double> DescriptionsTotalPrice { get; set; }
        public Nullable<double> DeliveryPaymentPrice { get; set; }
        /// <summary>
        /// Percent fields are whole numbers, while the matching price fields are doubles.
        /// </summary>
        public Nullable<int> ServiceTaxPercent { get; set; }
        public Nullable<double> ServiceTaxPrice { get; set; }
        public Nullable<int> DiscountPercent { get; set; }
        public Nullable<double> DiscountPrice { get; set; }
        public Nullable<int> TaxPercent { get; set; }
        public Nullable<double> TaxPrice { get; set; }
        public Nullable<double> RoundedPrice { get; set; }
        public Nullable<double> TotalPrice { get; set; }
        /// <summary>
        /// Unlike the other prices, this one is non-nullable, so the column must have a value in
        /// each row.
        /// </summary>
        public double DriverSharePrice { get; set; }
        public Nullable<double> PayoffByCashPrice { get; set; }
        public Nullable<int> CompanyCardId { get; set; }
        public string CompanyCardName { get; set; }
        public Nullable<double> PaidOffByCompanyCardPrice { get; set; }
        public Nullable<int> BankPosId { get; set; }
        public string BankPosName { get; set; }
        public Nullable<double> PaidOffByBankPosPrice { get; set; }
        public Nullable<bool> IsReserved { get; set; }
        public Nullable<double> EarnestMoneyPrice { get; set; }
        public Nullable<int> UserId { get; set; }
        public string UserName { get; set; }
        public Nullable<bool> IsEdited { get; set; }
        public Nullable<int> EditCount { get; set; }
        public string UserFullName { get; set; }
        public string KitchenDescription { get; set; }
        public string DeleteUserName { get; set; }
        /// <summary>
        /// Keep this lower-case name in step with the model's mapping when renaming.
        /// </summary>
        public Nullable<int> factureNumber { get; set; }
        public string MemberPhone { get; set; }

        public string DatePersian
        {
            // Date.Value throws InvalidOperationException when Date is null, so this can be read
            // only for rows that have a date; the pattern string goes unchanged to the
            // ToLocalizedString extension.
            get { return Date.Value.ToLocalizedString("YY/MM/DD hh:mm:ss"); }
        }
    }
}
