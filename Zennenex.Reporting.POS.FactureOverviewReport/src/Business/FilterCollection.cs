/*
 * Holds the report's filter values as named entries in the base class's Filters list, and exposes
 * each one as a typed property that reads and writes through the base indexer by its key string.
 * The constructor registers every key with a null value. ReportController reads these typed values
 * and passes them, in a fixed order, to the stored-function call in FactureOverviewReportEntities.
 */
using Zennenex.Reporting.Base.Business;

namespace Zennenex.Reporting.POS.FactureOverviewReport.Business
{
    public class FilterCollection : FilterCollectionBase
    {
        /// <summary>
        /// The getter unboxes to a non-nullable DateTime, so the null registered in the constructor
        /// cannot be read through it; assign a date first. Because the setter only accepts a real
        /// date, a call made through ReportController always sends a FromDate value.
        /// </summary>
        public System.DateTime FromDate
        {
            get { return (System.DateTime)this["FromDate"]; }
            set { this["FromDate"] = value; }
        }

        /// <summary>
        /// Same rule as FromDate: assign before reading, because a stored null cannot unbox to a
        /// non-nullable DateTime.
        /// </summary>
        public System.DateTime ToDate
        {
            get { return (System.DateTime)this["ToDate"]; }
            set { this["ToDate"] = value; }
        }

        /// <summary>
        /// Null means the filter is not set; it reaches the stored function as a typed null
        /// parameter.
        /// </summary>
        public int? BranchId
        {
            get { return (int?)this["BranchId"]; }
            set { this["BranchId"] = value; }
        }

        public int? FromFactureId
        {
            get { return (int?)this["FromFactureId"]; }
            set { this["FromFactureId"] = value; }
        }

        public int? ToFactureId
        {
            get { return (int?)this["ToFactureId"]; }
            set { this["ToFactureId"] = value; }
        }

        public bool? IsPaidOff
        {
            get { return (bool?)this["IsPaidOff"]; }
            set { this["IsPaidOff"] = value; }
        }

        public bool? IsDeleted
        {
            get { return (bool?)this["IsDeleted"]; }
            set { this["IsDeleted"] = value; }
        }

        public bool? IsDebit
        {
            get { return (bool?)this["IsDebit"]; }
            set { this["IsDebit"] = value; }
        }

        public bool? HasDateLim
        {
            get { return (bool?)this["HasDateLim"]; }
            set { this["HasDateLim"] = value; }
        }

        /// <summary>
        /// Each key string here must exactly match the one its property uses, since both sides find
        /// the entry by that string.
        /// </summary>
        public FilterCollection()
            : base()
        {
            //Add Filter Keys
            Filters.Add(new Filter() { Name = "FromDate", Value = null });
            Filters.Add(new Filter() { Name = "ToDate", Value = null });
            Filters.Add(new Filter() { Name = "BranchId", Value = null });
            Filters.Add(new Filter() { Name = "FromFactureId", Value = null });
            Filters.Add(new Filter() { Name = "ToFactureId", Value = null });
            Filters.Add(new Filter() { Name = "IsPaidOff", Value = null });
            Filters.Add(new Filter() { Name = "IsDeleted", Value = null });
            Filters.Add(new Filter() { Name = "IsDebit", Value = null });
            Filters.Add(new Filter() { Name = "HasDateLim", Value = null });
        }
    }
}
