using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using Zennenex.POS.Online.Lorviro.Models;

namespace Online.Tests
{
    /// <summary>The online context with its tables in memory (no SQL Server here).</summary>
    class FakeContext : LORVIROBankAccountingEntities
    {
        readonly Dictionary<Type, object> _sets = new Dictionary<Type, object>();

        /// <summary>
        /// The connection string is never used for the rows the fakes serve, since every set comes
        /// from Set&lt;T&gt; below.
        /// </summary>
        public FakeContext() : base("name=none") { }

        public override DbSet<T> Set<T>()
        {
            // There is one FakeSet per entity type, made on first use. Rows<T> and the code under
            // test therefore share the same list.
            if (!_sets.TryGetValue(typeof(T), out var set))
                _sets[typeof(T)] = set = new FakeSet<T>();
            return (DbSet<T>)set;
        }

        public List<T> Rows<T>() where T : class => ((FakeSet<T>)Set<T>()).Items;
    }

    class FakeSet<T> : DbSet<T>, IQueryable<T> where T : class
    {
        public readonly List<T> Items = new List<T>();
        /// <summary>
        /// Every query runs as LINQ to Objects over Items.
        /// </summary>
        IQueryable<T> Query => Items.AsQueryable();

        /// <summary>
        /// Only the first key value is compared, and only against a property spelled exactly "Id".
        /// Entities with a lowercase "id" never match, so Find returns null for them.
        /// </summary>
        public override T Find(params object[] keyValues) =>
            Items.FirstOrDefault(e => Equals(typeof(T).GetProperty("Id")?.GetValue(e), keyValues[0]));
        public override T Add(T entity) { Items.Add(entity); return entity; }
        /// <summary>
        /// Include is ignored because related objects are already attached to the rows in memory.
        /// </summary>
        public override DbQuery<T> Include(string path) => this;
        Type IQueryable.ElementType => Query.ElementType;
        Expression IQueryable.Expression => Query.Expression;
        IQueryProvider IQueryable.Provider => Query.Provider;
        IEnumerator<T> IEnumerable<T>.GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();
    }
}
