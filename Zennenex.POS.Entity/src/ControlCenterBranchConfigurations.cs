/*
 * Holds one branch's control center settings, keyed by BranchId. Flags say which data kinds are
 * defined or controlled on the server, whether item requests and automatic data receipt are on,
 * and whether purchase factures must be accepted by the server. A set of food court contract terms
 * is also kept here, all nullable so they can be left unset.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public partial class ControlCenterBranchConfigurations
    {
        public int BranchId { get; set; }
        public bool IsMenuDefinedOnServer { get; set; }
        public bool IsInventoryControlledAtServer { get; set; }
        public bool IsInventoryDefinedOnServer { get; set; }
        public bool IsRegionsDefinedOnServer { get; set; }
        public bool IsMemberKindsDefinedOnServer { get; set; }
        public bool IsMemberIntroductionMethodsDefinedOnServer { get; set; }
        public bool IsUserGroupsDefinedOnServer { get; set; }
        public bool IsItemRequestEnable { get; set; }
        public bool IsPurchaseFacturesMustBeAcceptedByServer { get; set; }
        public Nullable<System.DateTime> FoodCourtStartDate { get; set; }
        public Nullable<System.DateTime> FoodCourtEndDate { get; set; }
        /// <summary>
        /// Money amounts here are longs and the investor share a double, unlike the int prices
        /// elsewhere, so values above 2,147,483,647 still fit.
        /// </summary>
        public Nullable<long> FoodCourtDepositPrice { get; set; }
        public Nullable<double> FoodCourtInvestorPercent { get; set; }
        public Nullable<long> FoodCourtMonthlyPaymentPrice { get; set; }
        public Nullable<long> FoodCourtMonthlySaleMargin { get; set; }
        public Nullable<bool> FoodCourtIsBranchResponsibleForDiscounts { get; set; }
        public bool IsAutomaticReceiveDataEnable { get; set; }
        public Nullable<System.DateTime> AutomaticReceiveDataTime { get; set; }
        /// <summary>
        /// Unlike the other DefinedOnServer flags, IsUsersDefinedOnServer is nullable, so readers
        /// must decide how to treat null.
        /// </summary>
        public Nullable<bool> IsUsersDefinedOnServer { get; set; }
        public Nullable<bool> CanBranchCreateUsers { get; set; }
        public Nullable<int> FoodCourtFloorSize { get; set; }
        public Nullable<int> FoodCourtSizePayment { get; set; }
        public Nullable<bool> IsMonthlyAmountCalculated { get; set; }
        public Nullable<bool> IsReceiveAmountCalculated { get; set; }
    
        public virtual Branches Branches { get; set; }
    }
}
