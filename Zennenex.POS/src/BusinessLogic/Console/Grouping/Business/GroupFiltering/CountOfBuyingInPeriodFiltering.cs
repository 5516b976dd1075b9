/*
 * Describes a "count of purchases in a period" group filter as a set of DbColumn-tagged
 * properties, which GroupMaster reads by reflection to build SQL. It can also rebuild such a
 * filter from parsed where-clauses. The three-argument constructor turns a day count into a
 * dateadd literal on the facture timestamp. It also fixes the member grouping, member parameter
 * and accounting-kind clauses, and keeps the two count bounds as given. CreateFilteringClass is
 * the reverse path: it maps each clause's column back to a property name and feeds the recognised
 * values into that constructor.
 */
using QueryBuilder;
using QueryBuilder.Enums;
using QueryBuilder.MapProperties;
using Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering.BaseFiltering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering
{
    public class CountOfBuyingInPeriodFiltering
    {
        #region Properties

        /// <summary>
        /// PeriodCount and DateTimeNow share this column, just as FromCount and ToCount share
        /// theirs, so a lookup by column name alone finds only one property of each pair.
        /// </summary>
        [DbColumn("facture.facture_timedate_dt")]
        public BaseEntityFiltering PeriodCount { get; set; }
        /// <summary>
        /// Pulls the first number out of the stored SQL literal; for example "dateadd(day, -30,
        /// getdate())" gives 30, and no PeriodCount gives 0. It throws if the value is not a
        /// SqlLiteral.
        /// </summary>
        public int GetPeriodCount
        {
            get
            {
                if (PeriodCount?.Value != null)
                {
                    return int.Parse(Regex.Match(((SqlLiteral)PeriodCount.Value).Value.ToString(), @"\d+").Value);
                }

                return 0;
            }
        }

        [DbColumn("facture.facture_timedate_dt")]
        public BaseEntityFiltering DateTimeNow { get; set; }

        [DbColumn("count(facture.member_id)")]
        public BaseEntityFiltering FromCount { get; set; }

        [DbColumn("count(facture.member_id)")]
        public BaseEntityFiltering ToCount { get; set; }

        [DbColumn("facture.member_id")]
        public BaseEntityFiltering MemberId { get; set; }

        [DbColumn("GroupBy")]
        public BaseEntityGroupBy GroupBy { get; set; }

        [DbColumn("facture.facture_accounting_kind_in")]
        public BaseEntityFiltering Revocation { get; set; }

        #endregion

        #region Methods

        public CountOfBuyingInPeriodFiltering(BaseEntityFiltering PeriodCount, BaseEntityFiltering FromCount, BaseEntityFiltering ToCount)
        {
            int periodDays;
            // periodDays stays 0 when the value is not a whole number, so a value of "abc" yields
            // "dateadd(day, -0, getdate())". A non-null PeriodCount needs a non-null Value,
            // because only PeriodCount itself is null-checked before ToString is called.
            int.TryParse(PeriodCount?.Value.ToString(), out periodDays);
            // The passed operator is replaced by GreaterThan, so for 30 days the clause keeps
            // factures whose time is later than 30 days before now.
            this.PeriodCount = PeriodCount == null ? null : new BaseEntityFiltering(new SqlLiteral($"dateadd(day, -{periodDays}, getdate())"), Comparison.GreaterThan);
            DateTimeNow = new BaseEntityFiltering(new SqlLiteral("getdate()"), Comparison.IsNotNull);
            this.FromCount = FromCount;
            this.ToCount = ToCount;
            // Grouping by member turns count(facture.member_id) into a per-member purchase count,
            // which FromCount and ToCount then bound.
            this.GroupBy = new BaseEntityGroupBy(new List<string>() { "facture.member_id" });
            // "@MemberId" is written out as a literal parameter name, so the built query expects
            // that parameter to be supplied when it is run.
            this.MemberId = new BaseEntityFiltering(new SqlLiteral("@MemberId"), Comparison.Equals);
            // Only factures whose accounting kind equals 0 are counted.
            this.Revocation = new BaseEntityFiltering(0, Comparison.Equals);
        }

        /// <summary>
        /// Leaves every property null; CreateFilteringClass and ClassName rely on it to get an
        /// instance for reading column mappings.
        /// </summary>
        public CountOfBuyingInPeriodFiltering()
        {
        }

        private static CountOfBuyingInPeriodFiltering _className;

        /// <summary>
        /// Yields the type's name, creating one cached empty instance on the first read.
        /// </summary>
        public static string ClassName
        {
            get
            {
                if (_className == null)
                {
                    _className = new CountOfBuyingInPeriodFiltering();
                }

                return _className.GetType().Name;
            }
        }

        /// <summary>
        /// Returns null for a null or empty list; otherwise it returns a filter even when no clause
        /// matched a known column.
        /// </summary>
        public static CountOfBuyingInPeriodFiltering CreateFilteringClass(List<WhereClauseData> items, SelectQueryBuilder selectQueryBuilder)
        {
            if (items != null && items.Count > 0)
            {
                List<AttributeName> oMap = ReadMappings.GetColumnMapping(new CountOfBuyingInPeriodFiltering());
                BaseEntityFiltering PeriodCount = null;
                BaseEntityFiltering ToCount = null;
                BaseEntityFiltering FromCount = null;
                foreach (WhereClauseData data in items)
                {
                    var fromDatabase = oMap.Where(w => w.DbColumnName == data.field).FirstOrDefault().PropertyName;
                    if (fromDatabase != null)
                    {
                        switch (fromDatabase)
                        {
                            case nameof(CountOfBuyingInPeriodFiltering.PeriodCount):
                                // continue here moves on to the next clause, so a non-numeric
                                // period value is dropped. An empty value passes CheckIsDigit and
                                // ends up as a 0-day period.
                                if (!Utility.CheckIsDigit(data.compareValue.ToString())) continue;
                                PeriodCount = new BaseEntityFiltering(data.compareValue, data.@operator);
                                break;

                            case nameof(CountOfBuyingInPeriodFiltering.FromCount):
                            case nameof(CountOfBuyingInPeriodFiltering.ToCount):
                                // Both count columns land in this shared case. The first such
                                // clause becomes FromCount and the second ToCount, whatever their
                                // operators; a third one overwrites ToCount.
                                if (FromCount == null)
                                {
                                    FromCount = new BaseEntityFiltering(data.compareValue, data.@operator);
                                    break;
                                }
                                ToCount = new BaseEntityFiltering(data.compareValue, data.@operator);
                                break;
                        }
                    }
                }

                // With no numeric period clause the filter is built without a period.
                return new CountOfBuyingInPeriodFiltering(PeriodCount, FromCount, ToCount);
            }

            return null;
        }

        /// <summary>
        /// GroupMaster stores this value as the QueryType of the saved query string. When reading
        /// back, it switches on the value to decide which CreateFilteringClass to call.
        /// </summary>
        public Enum QueryStringType
        {
            get
            {
                return EnumFiltering.CountOfBuyingInPeriodFiltering;
            }
        }

        #endregion
    }
}
