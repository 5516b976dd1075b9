/*
 * Fronts group-master operations: each public method gets IGroupMasterService from the Controller
 * and forwards its arguments. On any exception it logs through the shared log4net logger and
 * rethrows. Smart groups keep their filters as query strings. On save, each filter object is
 * turned into SQL text by reading its DbColumn-tagged properties into a SelectQueryBuilder, and
 * the filter's enum is stored as QueryType. On load, GenerateFilterGroupToClass parses each stored
 * text back into where-clauses and uses QueryType to pick which filter class rebuilds itself, so
 * both paths must agree on column names and enum values.
 */
using QueryBuilder;
using QueryBuilder.Clauses;
using QueryBuilder.Enums;
using QueryBuilder.MapProperties;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Enums;
using Zennenex.Infrastructure.Setting;
using Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering;
using Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering.BaseFiltering;
using Zennenex.POS.BusinessLogic.Console.Grouping.Services.IServices;
using Zennenex.POS.Model.Grouping.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Business
{
    public class GroupMaster
    {
        public static string LogAppenderName = Settings.LogAppenderName;
        /// <summary>
        /// Static fields initialise in textual order, so LogAppenderName is already set when this
        /// line reads it; moving that field below this one would pass null.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(LogAppenderName);
        /// <summary>
        /// Returns the int that the service gives back for the new manual group.
        /// </summary>
        public static int CreateManualGroup(Zennenex.POS.Model.Grouping.EntityModels.GroupMaster entity)
        {
            try
            {
                return Controller.GetService<IGroupMasterService>().CreateManualGroup(entity);
            }
            catch (Exception ex)
            {
                Logger.Error($"WPF-{typeof(GroupMaster).FullName}.{nameof(CreateManualGroup)}", ex);
                throw ex;
            }
        }

        public static bool ExistsGroupMasterIdByDiscountIdInFacture(int GroupMasterId)
        {
            try
            {
                return Controller.GetService<IGroupMasterService>().ExistsGroupMasterIdByDiscountIdInFacture(GroupMasterId);
            }
            catch (Exception ex)
            {
                // This method logs under a fixed tag string rather than one built from this type's
                // name, so log searches must use that exact text.
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Discount.Business.ExistsGroupMasterIdByDiscountIdInFacture", ex);
                throw ex;
            }
        }

        public static void EditManualGroup(Zennenex.POS.Model.Grouping.EntityModels.GroupMaster entity)
        {
            try
            {
                Controller.GetService<IGroupMasterService>().UpdateGroupMaster(entity);
            }
            catch (Exception ex)
            {
                Logger.Error($"WPF-{typeof(GroupMaster).FullName}.{nameof(EditManualGroup)}", ex);
                throw ex;
            }
        }

        /// <summary>
        /// filterList must not be null; an empty list saves the group with no query strings. Any
        /// QueryStrings already on the entity are replaced, not merged, before the update.
        /// </summary>
        public static void EditSmartGroup(Zennenex.POS.Model.Grouping.EntityModels.GroupMaster entity, List<BaseEntityData> filterList)
        {
            try
            {
                var _groupService = Controller.GetService<IGroupMasterService>();
                entity.QueryStrings = new List<QueryString>();
                foreach (var filter in filterList)
                {
                    QueryString queryString = new QueryString();
                    queryString.Value = GenerateFilterGroupToString(filter.ObjectData);
                    // Convert.ToInt32 on the boxed enum gives its underlying number, which
                    // GenerateFilterGroupToClass later casts back to EnumFiltering.
                    queryString.QueryType = Convert.ToInt32(filter.EnumData);
                    entity.QueryStrings.Add(queryString);
                }
                _groupService.UpdateGroupMaster(entity);
            }
            catch (Exception ex)
            {
                Logger.Error($"WPF-{typeof(GroupMaster).FullName}.UpdateGroupMaster", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Builds query strings exactly as EditSmartGroup does, then asks the service to create the
        /// group. The two loops must stay alike so that groups saved either way read back the same.
        /// </summary>
        public static int CreateSmartGroup(Zennenex.POS.Model.Grouping.EntityModels.GroupMaster entity, List<BaseEntityData> filterList)
        {
            try
            {
                var _groupService = Controller.GetService<IGroupMasterService>();
                entity.QueryStrings = new List<QueryString>();
                foreach (var filter in filterList)
                {
                    QueryString queryString = new QueryString();
                    queryString.Value = GenerateFilterGroupToString(filter.ObjectData);
                    queryString.QueryType = Convert.ToInt32(filter.EnumData);
                    entity.QueryStrings.Add(queryString);
                }
                return _groupService.CreateSmartGroup(entity);
            }
            catch (Exception ex)
            {
                Logger.Error($"WPF-{typeof(GroupMaster).FullName}.{nameof(CreateSmartGroup)}", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Stores a single query string that holds every selected ware category; QueryType is not
        /// assigned here.
        /// </summary>
        public static int CreateWareSmartGroup(Zennenex.POS.Model.Grouping.EntityModels.GroupMaster entity, WareCategoryFiltering filter)
        {
            try
            {
                var _groupService = Controller.GetService<IGroupMasterService>();
                string queryText = GenerateWareCategoryFilterGroupToString(filter);
                entity.QueryStrings = new List<QueryString>();
                QueryString queryString = new QueryString();
                queryString.Value = queryText;
                entity.QueryStrings.Add(queryString);
                return _groupService.CreateSmartGroup(entity);
            }
            catch (Exception ex)
            {
                Logger.Error($"WPF-{typeof(GroupMaster).FullName}.{nameof(CreateWareSmartGroup)}", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the other members, this is an instance method. It passes the smart-group type as
        /// one string: the int value of GroupMasterType.SmartGroup in text form.
        /// </summary>
        public List<Zennenex.POS.Model.Grouping.EntityModels.GroupMaster> GetSmartGroup(GroupMasterEntityType entityType)
        {
            try
            {
                return Controller.GetService<IGroupMasterService>().GetAllGroupMaster((int)entityType, ((int)GroupMasterType.SmartGroup).ToString());
            }
            catch (Exception ex)
            {
                Logger.Error($"WPF-{typeof(GroupMaster).FullName}.{nameof(GetSmartGroup)}", ex);
                throw ex;
            }
        }

        /// <summary>
        /// groupType values go through as strings, so a caller can ask for several group types at
        /// once, or none.
        /// </summary>
        public static List<Zennenex.POS.Model.Grouping.EntityModels.GroupMaster> GetAllGroupMaster(GroupMasterEntityType entityType, params string[] groupType)
        {
            try
            {
                return Controller.GetService<IGroupMasterService>().GetAllGroupMaster((int)entityType, groupType);
            }
            catch (Exception ex)
            {
                Logger.Error($"WPF-{typeof(GroupMaster).FullName}.{nameof(GetAllGroupMaster)}", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns one entry per stored query string, in the same order. An entry is the default
        /// BaseEntityData when its QueryType has no case or no filter could be rebuilt from its
        /// clauses.
        /// </summary>
        public static List<BaseEntityData> GenerateFilterGroupToClass(List<QueryString> queryStrings)
        {
            try
            {
                // One builder is shared by all query strings; it supplies splitClassAndProperty to
                // the parser and is handed on to the filter classes.
                SelectQueryBuilder selectQueryBuilder = new SelectQueryBuilder();
                List<BaseEntityData> filters = new List<BaseEntityData>();
                foreach (QueryString item in queryStrings)
                {
                    EnumFiltering enumFiltering = (EnumFiltering)item.QueryType;
                    List<WhereClauseData> items = Converter.StringToWhereClause(item.Value, selectQueryBuilder.splitClassAndProperty);
                    BaseEntityData baseEntityData = CreateFilteringClassTypeList(items, selectQueryBuilder, enumFiltering);
                    filters.Add(baseEntityData);
                }

                return filters;
            }
            catch (Exception ex)
            {
                Logger.Error($"WPF-{typeof(GroupMaster).FullName}.GenerateFilterGroupClass", ex);
                throw ex;
            }
        }

        /// <summary>
        /// index and size go to the service unchanged, for paging through the member ids of the
        /// group.
        /// </summary>
        public static List<int> GetMembersIdGroupMaster(int GroupMasterId, int index, int size)
        {
            try
            {
                return Controller.GetService<IGroupMasterService>().GetMembersIdGroupMaster(GroupMasterId, index, size);
            }
            catch (Exception ex)
            {
                Logger.Error($"WPF-{typeof(GroupMaster).FullName}.{nameof(GetMembersIdGroupMaster)}", ex);
                throw ex;
            }
        }


        #region Private Method
        /// <summary>
        /// Null property values are skipped. Only values whose exact runtime type is
        /// BaseEntityFiltering or BaseEntityGroupBy are used, so an instance of a subclass would be
        /// ignored.
        /// </summary>
        private static string GenerateFilterGroupToString(object filter)
        {
            try
            {
                SelectQueryBuilder selectQueryBuilder = new SelectQueryBuilder();
                List<WhereClauseData> whereClauses = new List<WhereClauseData>();
                List<string> groupByColumns = new List<string>();
                // GetColumnMapping yields one entry per DbColumn-tagged property, holding its
                // column name and, in Data, its current value.
                List<AttributeName> columnMapping = ReadMappings.GetColumnMapping(filter);
                foreach (AttributeName item in columnMapping)
                {
                    if (item.Data != null)
                    {
                        if (item.Data.GetType() == typeof(BaseEntityFiltering))
                        {
                            BaseEntityFiltering baseEntityFiltering = (BaseEntityFiltering)item.Data;
                            WhereClauseData whereClauseData = new WhereClauseData();
                            whereClauseData.field = item.DbColumnName;
                            whereClauseData.compareValue = baseEntityFiltering.Value;
                            whereClauseData.@operator = baseEntityFiltering.Comparison;
                            whereClauseData.EntityType = baseEntityFiltering.EntityType;
                            whereClauses.Add(whereClauseData);
                        }
                        else if (item.Data.GetType() == typeof(BaseEntityGroupBy))
                        {
                            foreach (string column in ((BaseEntityGroupBy)item.Data).Value)
                            {
                                groupByColumns.Add(column);
                            }
                        }
                    }
                }

                // Clauses reach the builder in the order where, group by, having. Clauses whose
                // EntityType is neither Normal nor Having are dropped. For a
                // CountOfBuyingInPeriodFiltering, facture.member_id from its GroupBy is added
                // between the two passes, and each clause lands in WHERE or HAVING according to
                // its EntityType.
                foreach (WhereClauseData clause in whereClauses.Where((WhereClauseData w) => w.EntityType == StatementType.Normal))
                {
                    selectQueryBuilder.AddWhere(clause.field, clause.@operator, clause.compareValue);
                }

                if (groupByColumns.Count > 0)
                {
                    selectQueryBuilder.GroupBy(groupByColumns.ToArray());
                }

                foreach (WhereClauseData clause in whereClauses.Where((WhereClauseData w) => w.EntityType == StatementType.Having))
                {
                    selectQueryBuilder.AddHaving(clause.field, clause.@operator, clause.compareValue);
                }

                return selectQueryBuilder.BuildQuery();
            }
            catch (Exception ex)
            {
                Logger.Error($"WPF-{typeof(GroupMaster).FullName}.GenerateFilterGroup", ex);
                throw ex;
            }
        }

        /// <summary>
        /// All category ids are filtered on one column, taken from the first mapping. Ids 3 and 7
        /// with Equals become "column = 3 OR column = 7". An empty WareCategoryIds adds no
        /// condition, and an empty mapping list makes columnMapping[0] throw.
        /// </summary>
        private static string GenerateWareCategoryFilterGroupToString(WareCategoryFiltering filter)
        {
            try
            {
                SelectQueryBuilder selectQueryBuilder = new SelectQueryBuilder();
                List<WhereClauseData> whereClauses = new List<WhereClauseData>();
                WhereClause clause = default(WhereClause);
                bool isWhereAdded = false;
                string dbColumnName = string.Empty;
                List<AttributeName> columnMapping = ReadMappings.GetColumnMapping(filter);
                if (columnMapping != null)
                {
                    dbColumnName = columnMapping[0].DbColumnName;
                }
                foreach (BaseEntityFiltering wareCategoryId in filter.WareCategoryIds)
                {
                    WhereClauseData whereClauseData = new WhereClauseData();
                    whereClauseData.field = dbColumnName;
                    whereClauseData.compareValue = wareCategoryId.Value;
                    whereClauseData.@operator = wareCategoryId.Comparison;
                    whereClauses.Add(whereClauseData);
                }
                foreach (WhereClauseData item in whereClauses)
                {
                    if (!isWhereAdded)
                    {
                        // The first id opens the where clause, and the returned WhereClause is
                        // kept so that later ids can be appended to it with OR.
                        clause = selectQueryBuilder.AddWhere(item.field, item.@operator, item.compareValue);
                        isWhereAdded = true;
                    }
                    else
                    {
                        clause.AddClause(LogicOperator.Or, item.@operator, item.compareValue);
                    }
                }

                return selectQueryBuilder.BuildQuery();
            }
            catch (Exception ex)
            {
                Logger.Error($"WPF-{typeof(GroupMaster).FullName}.{nameof(GenerateWareCategoryFilterGroupToString)}", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Each filter class rebuilds itself from the clauses. A null from that class, or an
        /// EnumFiltering value with no case here, leaves result at its default.
        /// </summary>
        private static BaseEntityData CreateFilteringClassTypeList(List<WhereClauseData> items, SelectQueryBuilder selectQueryBuilder, EnumFiltering enumFiltering)
        {
            try
            {
                BaseEntityData result = default(BaseEntityData);
                switch (enumFiltering)
                {
                    case EnumFiltering.CountOfBuyingInPeriodFiltering:
                        CountOfBuyingInPeriodFiltering countOfBuyingInPeriodFiltering = Business.GroupFiltering.CountOfBuyingInPeriodFiltering.CreateFilteringClass(items, selectQueryBuilder);
                        if (countOfBuyingInPeriodFiltering != null)
                        {
                            result = new BaseEntityData(countOfBuyingInPeriodFiltering, countOfBuyingInPeriodFiltering.QueryStringType);
                        }

                        break;

                    case EnumFiltering.PriceOfBuyingInPeriodFiltering:
                        PriceOfBuyingInPeriodFiltering priceOfBuyingInPeriodFiltering = Business.GroupFiltering.PriceOfBuyingInPeriodFiltering.CreateFilteringClass(items, selectQueryBuilder);
                        if (priceOfBuyingInPeriodFiltering != null)
                        {
                            result = new BaseEntityData(priceOfBuyingInPeriodFiltering, priceOfBuyingInPeriodFiltering.QueryStringType);
                        }

                        break;
                    case EnumFiltering.WareCategoryFiltering:
                        Business.GroupFiltering.WareCategoryFiltering wareCategoryFiltering = Business.GroupFiltering.WareCategoryFiltering.CreateFilteringClass(items, selectQueryBuilder);
                        if (wareCategoryFiltering != null)
                        {
                            result = new BaseEntityData(wareCategoryFiltering, wareCategoryFiltering.QueryStringType);
                        }

                        break;
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.Error($"WPF-{typeof(GroupMaster).FullName}.{nameof(CreateFilteringClassTypeList)}", ex);
                throw ex;
            }
        }


        #endregion
    }
}
