/*
 * Records each added, deleted or modified property of a caller's DbContext as rows in a Log table,
 * written through a separate ZennenexDbContext opened on a metadata-based connection string. Log
 * reads the caller's change tracker, skips tables named in LogExceptionTable, and builds one Log
 * row per property with old and new values as strings. Call it before the caller saves, because
 * after SaveChanges Entity Framework marks entries Unchanged and nothing would be logged. Errors
 * are recorded and swallowed, so a logging failure does not reach the caller.
 */
using System;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Reflection;
using Zennenex.POS.Data.Model;
using Zennenex.POS.Entity;
using Zennenex.Utility;

namespace Zennenex.POS.Data.ContextLogger
{
    public class ContextLogger : IContextLogger
    {

        /// <summary>
        /// Builds an entity connection string whose metadata points at the embedded csdl, ssdl and
        /// msl model resources, which the logging context needs because ZennenexDbContext refuses
        /// code-first model building.
        /// </summary>
        private static string GetConnectionString()
        {
            var cs = new System.Data.EntityClient.EntityConnectionStringBuilder
            {
                Metadata =@"res://*/Model.ZennenexDataModel.csdl|res://*/Model.ZennenexDataModel.ssdl|res://*/Model.ZennenexDataModel.msl",
                Provider = "System.Data.SqlClient",
                ProviderConnectionString = ConnectionUtility.ConnectionString
            };
            return cs?.ConnectionString;
        }

        private static void Log(System.Data.Entity.DbContext context)
        {
            try
            {
                // Materialized once so the same snapshot serves both the pending-change check and
                // the loop.
                var p = context.ChangeTracker.Entries().ToList();
                // The logging context is opened only when at least one entry has a pending change;
                // Unchanged entries in the loop fall through every branch and add nothing.
                if (p.Any(entry => entry.State == System.Data.Entity.EntityState.Added || entry.State == System.Data.Entity.EntityState.Deleted || entry.State == System.Data.Entity.EntityState.Modified))
                {
                    using (var conC = new ZennenexDbContext(GetConnectionString()))
                    {
                        foreach (var item in p)
                        {
                            // For an Added entity with a temporary key EntityKeyValues is null, so
                            // RecordId becomes -1; otherwise only the first key value is used and
                            // it must convert to an int.
                            var EKey = ((IObjectContextAdapter)context).ObjectContext.ObjectStateManager.GetObjectStateEntry(item.Entity).EntityKey;
                            var tableName = item.Entity.GetType().Name;
                            // Excluded tables are matched by the entity's CLR type name, and this
                            // runs one query against the log database per tracked entry.
                            var hasException = conC.LogExceptionTable.Any(let => let.TableName == tableName);
                            if (hasException)
                                continue;
                            if (item.State == System.Data.Entity.EntityState.Added)
                            {
                                foreach (var propertyName in item.CurrentValues.PropertyNames.ToList())
                                {
                                    {
                                        if (item.CurrentValues[propertyName] != null || item.CurrentValues[propertyName] != null)
                                        {
                                            // ChangeType stores the EntityState value as a byte,
                                            // so Added is 4, Deleted 8 and Modified 16; Added rows
                                            // carry only NewValue, and null current values are not
                                            // logged.
                                            conC.Log.Add(new Log
                                            {
                                                TransactionId = 1,
                                                SessionId = 1,
                                                LogDate = DateTime.Now,
                                                RecordId = EKey != null && EKey.EntityKeyValues != null ? Convert.ToInt32(EKey.EntityKeyValues[0].Value) : -1,

                                                ChangeType = (byte)item.State,
                                                TableName = item.Entity.GetType().Name,
                                                PropertyName = propertyName,
                                                OldValue = null,
                                                NewValue = item.CurrentValues[propertyName]?.ToString(),
                                            });
                                        }

                                    }
                                }
                            }
                            else if (item.State == System.Data.Entity.EntityState.Deleted)
                            {
                                // Deleted rows carry only OldValue taken from the original values,
                                // with null originals skipped.
                                foreach (var propertyName in item.OriginalValues.PropertyNames.ToList())
                                {
                                    {
                                        if (item.OriginalValues[propertyName] != null)
                                        {
                                            conC.Log.Add(new Log
                                            {
                                                TransactionId = 1,
                                                SessionId = 1,
                                                LogDate = DateTime.Now,
                                                RecordId = EKey != null ? Convert.ToInt32(EKey.EntityKeyValues[0].Value) : -1,

                                                ChangeType = (byte)item.State,
                                                TableName = item.Entity.GetType().Name,
                                                PropertyName = propertyName,
                                                OldValue = item.OriginalValues[propertyName]?.ToString(),
                                                NewValue = null,
                                            });
                                        }

                                    }
                                }
                            }
                            else if (item.State == System.Data.Entity.EntityState.Modified)
                            {
                                // Property names from both value sets are combined so every mapped
                                // property is checked.
                                var properties = (from e in item.OriginalValues.PropertyNames.ToList()
                                                  select e).Union(from e in item.CurrentValues.PropertyNames.ToList()
                                                                  select e).ToList();
                                foreach (var propertyName in properties.Distinct())
                                {
                                    {
                                        // Unchanged values are skipped by comparing string forms,
                                        // e.g. original 5 and current 5 give no row, while
                                        // original null and current "x" give a row with OldValue
                                        // null; both null is dropped by the next check.
                                        if (item.OriginalValues[propertyName] != null && item.CurrentValues[propertyName] != null && item.OriginalValues[propertyName].ToString() == item.CurrentValues[propertyName].ToString())
                                            continue;
                                        if (item.OriginalValues[propertyName] != null || item.CurrentValues[propertyName] != null)
                                        {
                                            conC.Log.Add(new Log
                                            {
                                                TransactionId = 1,
                                                SessionId = 1,
                                                LogDate = DateTime.Now,
                                                RecordId = EKey != null ? Convert.ToInt32(EKey.EntityKeyValues[0].Value) : -1,

                                                ChangeType = (byte)item.State,
                                                TableName = item.Entity.GetType().Name,
                                                PropertyName = propertyName,
                                                OldValue = item.OriginalValues[propertyName]?.ToString(),
                                                NewValue = item.CurrentValues[propertyName]?.ToString(),
                                            });
                                        }

                                    }
                                }
                            }
                        }
                        // All collected rows are saved in one call on the logging context, which
                        // is separate from the caller's context and does not save it.
                        conC.SaveChanges();
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception, including a failed save of the log rows, is recorded here and not
                // rethrown.
                Utility.LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
            }
        }


        /// <summary>
        /// Explicit interface implementation, reachable only through an IContextLogger reference;
        /// it forwards to the static Log.
        /// </summary>
        void IContextLogger.Log(System.Data.Entity.DbContext context)
        {
            Log(context);
        }
    }
}
