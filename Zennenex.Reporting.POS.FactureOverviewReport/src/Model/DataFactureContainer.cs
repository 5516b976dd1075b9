/*
 * Describes one item row of a facture as returned by the GetDataFactureContainer functions, filled
 * by Entity Framework from the embedded model mapping.
 */
using System;
using Zennenex.Reporting.Base.Model;

namespace Zennenex.Reporting.POS.FactureOverviewReport.Model
{
    public class DataFactureContainer : EntityBase
    {
        /// <summary>
        /// Non-nullable, so every returned row must supply it.
        /// </summary>
        public int Id { get; set; }
        public Nullable<int> FactureId { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> RowNumber { get; set; }
        public Nullable<int> WareId { get; set; }
        public string WareName { get; set; }
        public string FullDescriptions { get; set; }
        /// <summary>
        /// A double, so fractional amounts can be held.
        /// </summary>
        public Nullable<double> Quantity { get; set; }
    }
}
