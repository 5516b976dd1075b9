using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Zennenex.Infrastructure.Data;

namespace Modules.Tests
{
    // Rows in a list in place of the SQL Server tables, for the rules the services compute on what they read.
    public class MemoryRepository<T> : IEntityRepository<T>
    {
        public readonly List<T> Rows = new List<T>();

        public T Add(T entity) { Rows.Add(entity); return entity; }
        /// <summary>
        /// Edit leaves the list alone. The rows are the same objects callers change, so their edits
        /// already show.
        /// </summary>
        public T Edit(T entity) { return entity; }
        public bool Delete(T entity) { return Rows.Remove(entity); }
        /// <summary>
        /// Include paths are ignored because the rows already carry whatever navigation objects the
        /// test set on them.
        /// </summary>
        public T GetSingle(Expression<Func<T, bool>> filter) { return Rows.FirstOrDefault(filter.Compile()); }
        public T GetSingle(Expression<Func<T, bool>> filter, params string[] includePathes) { return GetSingle(filter); }
        public List<T> GetMany(Expression<Func<T, bool>> filter) { return Rows.Where(filter.Compile()).ToList(); }
        public List<T> GetMany(Expression<Func<T, bool>> filter, params string[] includePathes) { return GetMany(filter); }
        public List<T> GetAll() { return Rows.ToList(); }
        public List<T> GetAll(params string[] includePathes) { return GetAll(); }
    }
}
