using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// Row of the ControlCenterBranchFoodCourtConfiguration table: food-court terms of one branch.
    /// </summary>
    [Table("ControlCenterBranchFoodCourtConfiguration")]
    public class ControlCenterBranchFoodCourtConfiguration : IBaseEntity
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Nullable here, unlike the key of ControlCenterBranchConfiguration, so a row may exist
        /// with no branch.
        /// </summary>
        public int? BranchId { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public long? DepositPrice { get; set; }
        /// <summary>
        /// The percent is a double, while the price and margin fields are longs.
        /// </summary>
        public double? InvestorPercent { get; set; }
        public long? MonthlyPaymentPrice { get; set; }
        public long? MonthlySaleMargin { get; set; }
        public bool? IsBranchResponsibleForDiscounts { get; set; }
        public int? FloorSize { get; set; }
        public int? SizePayment { get; set; }
        public bool? IsMonthlyAmountCalculated { get; set; }
        public bool? IsReceiveAmountCalculated { get; set; }
    }
}
