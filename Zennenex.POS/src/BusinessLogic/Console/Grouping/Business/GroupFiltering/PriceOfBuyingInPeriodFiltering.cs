/*
 * Describes a filter on members' purchase totals within the last N days, where each property's
 * DbColumn attribute carries the SQL expression it constrains. CreateFilteringClass matches
 * incoming where-clause items against those attributes to get price bounds and a day count. The
 * constructor then fixes the remaining conditions: invoices dated from N days ago up to now,
 * accounting kind 0, the @MemberId parameter, and grouping by member id. GetPeriodCount reads N
 * back out of the SQL text the constructor built.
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
  public class PriceOfBuyingInPeriodFiltering
  {
    private static PriceOfBuyingInPeriodFiltering _className;

    /// <summary>
    /// FromPrice and ToPrice constrain the same summed column and differ only in their Comparison.
    /// </summary>
    [DbColumn("sum(facture.facture_total_price_in)")]
    public BaseEntityFiltering FromPrice { get; set; }

    [DbColumn("sum(facture.facture_total_price_in)")]
    public BaseEntityFiltering ToPrice { get; set; }

    [DbColumn("facture.facture_timedate_dt")]
    public BaseEntityFiltering PeriodCount { get; set; }

    public int GetPeriodCount
    {
      get
      {
        // Takes the first run of digits in the literal, so "dateadd(day, -30, getdate())" gives
        // 30. With no period it gives 0, and it relies on Value being a SqlLiteral, as the
        // constructor makes it.
        return this.PeriodCount?.Value != null ? int.Parse(Regex.Match(((SqlLiteral) this.PeriodCount.Value).Value.ToString(), "\\d+").Value) : 0;
      }
    }

    [DbColumn("facture.facture_timedate_dt")]
    public BaseEntityFiltering DateTimeNow { get; set; }

    [DbColumn("facture.facture_accounting_kind_in")]
    public BaseEntityFiltering Revocation { get; set; }

    [DbColumn("facture.member_id")]
    public BaseEntityFiltering MemberId { get; set; }

    [DbColumn("GroupBy")]
    public BaseEntityGroupBy GroupBy { get; set; }

    public Enum QueryStringType => EnumFiltering.PriceOfBuyingInPeriodFiltering;

    public PriceOfBuyingInPeriodFiltering(
      BaseEntityFiltering FromPrice,
      BaseEntityFiltering ToPrice,
      BaseEntityFiltering PeriodCount)
    {
      this.FromPrice = FromPrice;
      this.ToPrice = ToPrice;
      // The incoming operator is dropped: a day count of 7 becomes the literal dateadd(day, -7,
      // getdate()), compared with GreaterThanEquals.
      this.PeriodCount = PeriodCount == null ? null : new BaseEntityFiltering(new SqlLiteral("dateadd(day, -" + PeriodCount.Value.ToString() + ", getdate())"), Comparison.GreaterThanEquals, StatementType.And);
      this.Revocation = new BaseEntityFiltering(0, Comparison.Equals);
      this.DateTimeNow = new BaseEntityFiltering(new SqlLiteral("getdate()"), Comparison.LessThanEquals, StatementType.And);
      this.GroupBy = new BaseEntityGroupBy(new List<string>()
      {
        "facture.member_id"
      });
      this.MemberId = new BaseEntityFiltering(new SqlLiteral("@MemberId"), Comparison.Equals, StatementType.And);
    }

    public static string ClassName
    {
      get
      {
        if (PriceOfBuyingInPeriodFiltering._className == null)
          PriceOfBuyingInPeriodFiltering._className = new PriceOfBuyingInPeriodFiltering();
        return PriceOfBuyingInPeriodFiltering._className.GetType().Name;
      }
    }

    public PriceOfBuyingInPeriodFiltering()
    {
    }

    public static PriceOfBuyingInPeriodFiltering CreateFilteringClass(
      List<WhereClauseData> items,
      SelectQueryBuilder selectQueryBuilder)
    {
      if (items == null || items.Count <= 0)
        return null;
      List<AttributeName> columnMapping = ReadMappings.GetColumnMapping<PriceOfBuyingInPeriodFiltering>(new PriceOfBuyingInPeriodFiltering());
      BaseEntityFiltering fromPrice = null;
      BaseEntityFiltering toPrice = null;
      BaseEntityFiltering periodCount = null;
      using (List<WhereClauseData>.Enumerator enumerator = items.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          WhereClauseData current = enumerator.Current;
          // Several properties share a column, so the name comes from the first mapping whose
          // column matches the item's field. That is why FromPrice and ToPrice take one path.
          string propertyName = columnMapping.Where<AttributeName>(w => w.DbColumnName == current.field).FirstOrDefault<AttributeName>().PropertyName;
          if (propertyName != null)
          {
            switch (propertyName)
            {
              case "PeriodCount":
                if (!Utility.CheckIsDigit(current.compareValue.ToString()))
                  continue;
                periodCount = new BaseEntityFiltering(current.compareValue, current.@operator);
                continue;
              case "FromPrice":
              case "ToPrice":
                // The first price item is stored in toPrice. Every later one falls through to the
                // assignment after the switch and overwrites fromPrice.
                if (toPrice == null)
                {
                  toPrice = new BaseEntityFiltering(current.compareValue, current.@operator);
                  continue;
                }
                break;
              default:
                continue;
            }
            fromPrice = new BaseEntityFiltering(current.compareValue, current.@operator);
          }
        }
      }
      // The arguments are passed crosswise, so the first price item ends up as FromPrice. For
      // example, items price >= 100, price <= 500 and period 30 give FromPrice >= 100, ToPrice <=
      // 500 and a 30-day window. A lone price item leaves ToPrice null.
      return new PriceOfBuyingInPeriodFiltering(toPrice, fromPrice, periodCount);
    }
  }
}
