/*
 * Describes a filter on ware category ids, mapped to the WARE_CATEGORY_ID column, with the same
 * QueryStringType and ClassName members as the other filtering classes.
 */
using QueryBuilder;
using QueryBuilder.MapProperties;
using Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering.BaseFiltering;
using System;
using System.Collections.Generic;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering
{
  public class WareCategoryFiltering
  {
    private static WareCategoryFiltering _className;

    [DbColumn("WARE_CATEGORY_ID")]
    public List<BaseEntityFiltering> WareCategoryIds { get; set; }

    public Enum QueryStringType => EnumFiltering.WareCategoryFiltering;

    public WareCategoryFiltering(List<BaseEntityFiltering> WareCategoryIds)
    {
      this.WareCategoryIds = WareCategoryIds;
    }

    public static string ClassName
    {
      get
      {
        // Builds one instance on first use and caches it in the static field only to read its type
        // name, which is always "WareCategoryFiltering".
        if (WareCategoryFiltering._className == null)
          WareCategoryFiltering._className = new WareCategoryFiltering();
        return WareCategoryFiltering._className.GetType().Name;
      }
    }

    public WareCategoryFiltering()
    {
    }

    public static WareCategoryFiltering CreateFilteringClass(
      List<WhereClauseData> items,
      SelectQueryBuilder selectQueryBuilder)
    {
      return null;
    }
  }
}
