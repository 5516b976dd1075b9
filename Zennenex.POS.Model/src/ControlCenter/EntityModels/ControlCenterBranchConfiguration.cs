using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.Branching.EntityModels;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// Row of the ControlCenterBranchConfigurations table: what the head office defines and controls for one branch.
    /// </summary>
    [Table("ControlCenterBranchConfigurations")]
    public class ControlCenterBranchConfiguration
    {
        /// <summary>
        /// BranchId is both the key and the link to the branch. The database does not generate it,
        /// so the caller must set it, and there is one row per branch.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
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
        /// <summary>
        /// The food-court fields mirror ControlCenterBranchFoodCourtConfiguration under a FoodCourt
        /// prefix. All are nullable, and nothing here keeps the two in step.
        /// </summary>
        public DateTime? FoodCourtStartDate { get; set; }
        public DateTime? FoodCourtEndDate { get; set; }
        public long? FoodCourtDepositPrice { get; set; }
        public double? FoodCourtInvestorPercent { get; set; }
        public long? FoodCourtMonthlyPaymentPrice { get; set; }
        public long? FoodCourtMonthlySaleMargin { get; set; }
        public bool? FoodCourtIsBranchResponsibleForDiscounts { get; set; }
        public bool IsAutomaticReceiveDataEnable { get; set; }
        public DateTime? AutomaticReceiveDataTime { get; set; }
        /// <summary>
        /// Nullable as in BranchSetting, while the flags above are plain bools.
        /// </summary>
        public bool? IsUsersDefinedOnServer { get; set; }
        public bool? CanBranchCreateUsers { get; set; }
        public int? FoodCourtFloorSize { get; set; }
        public int? FoodCourtSizePayment { get; set; }
        public bool? IsMonthlyAmountCalculated { get; set; }
        public bool? IsReceiveAmountCalculated { get; set; }
        /// <summary>
        /// Virtual navigation, so it can be loaded lazily.
        /// </summary>
        public virtual Branch Branch { get; set; }
    }
}
