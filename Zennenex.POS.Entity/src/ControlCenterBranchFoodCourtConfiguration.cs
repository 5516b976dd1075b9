/*
 * Holds a food court contract for an optional branch, with start and end dates, deposit, investor
 * percent, monthly payment and sale margin, floor size and size payment, and flags for discounts
 * and calculated amounts.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public partial class ControlCenterBranchFoodCourtConfiguration
    {
        public int Id { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        /// <summary>
        /// These fields mirror the FoodCourt fields on the branch configuration, but they live in a
        /// separate row with its own Id.
        /// </summary>
        public Nullable<long> DepositPrice { get; set; }
        public Nullable<double> InvestorPercent { get; set; }
        public Nullable<long> MonthlyPaymentPrice { get; set; }
        public Nullable<long> MonthlySaleMargin { get; set; }
        public Nullable<bool> IsBranchResponsibleForDiscounts { get; set; }
        public Nullable<int> FloorSize { get; set; }
        public Nullable<int> SizePayment { get; set; }
        public Nullable<bool> IsMonthlyAmountCalculated { get; set; }
        public Nullable<bool> IsReceiveAmountCalculated { get; set; }
    
        public virtual Branches Branches { get; set; }
    }
}
