using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Ninject;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Data;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Data.Repository;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.POS.Data.Repository.Security;
using Zennenex.POS.Entity;
using Zennenex.Utility;

namespace Core.Tests
{
    public class DataLayerInitializerTests
    {
        [Fact]
        public void Initialize_binds_the_unit_of_work_over_a_context_on_the_configured_database()
        {
            ConnectionUtility.ConnectionString = "Data Source=localhost;Initial Catalog=LORVIRO;Integrated Security=True";
            new DataLayerInitializer().Initialize();

            using (var unitOfWork = DIContainer.Current.Kernel.Get<IUnitOfWork>())
            {
                Assert.IsType<UnitOfWork>(unitOfWork);
                Assert.IsType<UserRepository>(unitOfWork.User);
            }
            using (var context = DIContainer.Current.Kernel.Get<ZennenexDbContext>())
                Assert.Contains("Initial Catalog=LORVIRO", context.Database.Connection.ConnectionString);
        }

        /// <summary>The context with its BANK_POS rows in memory (no SQL Server here).</summary>
        private class BankPosContext : ZennenexDbContext
        {
            public readonly List<BANK_POS> Rows = new List<BANK_POS>();
            public BankPosContext() : base("name=none") { }
            public override DbSet<T> Set<T>() => typeof(T) == typeof(BANK_POS) ? (DbSet<T>)(object)new BankPosSet(Rows.AsQueryable()) : base.Set<T>();
        }

        private class BankPosSet : DbSet<BANK_POS>, IQueryable<BANK_POS>
        {
            private readonly IQueryable<BANK_POS> _rows;
            public BankPosSet(IQueryable<BANK_POS> rows) { _rows = rows; }
            Type IQueryable.ElementType => _rows.ElementType;
            Expression IQueryable.Expression => _rows.Expression;
            IQueryProvider IQueryable.Provider => _rows.Provider;
            IEnumerator<BANK_POS> IEnumerable<BANK_POS>.GetEnumerator() => _rows.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => _rows.GetEnumerator();
        }

        /// <summary>A unit of work that cannot be made: its BankPos would be this same repository again.</summary>
        private class NoUnitOfWork : UnitOfWork
        {
            public NoUnitOfWork() : base(null) { throw new InvalidOperationException("the terminals were asked of a new unit of work"); }
        }

        [Fact]
        public void Bank_terminals_are_read_from_the_repositorys_own_table_by_status()
        {
            var context = new BankPosContext();
            context.Rows.Add(new BANK_POS { BANK_POS_ID = 1, Bank_POS_Status = true });
            context.Rows.Add(new BANK_POS { BANK_POS_ID = 2, Bank_POS_Status = false });
            context.Rows.Add(new BANK_POS { BANK_POS_ID = 3 });
            var kernel = DIContainer.Current.Kernel;
            bool bound = false;
            try { kernel.Get<IUnitOfWork>().Dispose(); bound = true; } catch (ActivationException) { }
            if (bound)
                kernel.Rebind<IUnitOfWork>().To<NoUnitOfWork>();
            try
            {
                Assert.Equal(new[] { 1 }, new BankPosRepository(context).GetBankPosList(1).Select(b => b.BANK_POS_ID));
                Assert.Equal(new[] { 2 }, new BankPosRepository(context).GetBankPosList(0).Select(b => b.BANK_POS_ID));
            }
            finally
            {
                if (bound)
                    kernel.Rebind<IUnitOfWork>().To<UnitOfWork>();
            }
        }
    }
}
