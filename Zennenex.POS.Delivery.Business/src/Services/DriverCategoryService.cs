/*
 * Wraps the generic entity service for driver categories so that the standard read methods return
 * only categories whose DriverCategoryTypeId equals FactureOutputType.Courier. The
 * FactureOutputKind methods instead reach the unfiltered base reads. Each override first runs the
 * base query with the caller's filter and include paths, then applies the courier test in memory
 * to the returned list. Callers who need every category type must use the FactureOutputKind
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Delivery.Data.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.Delivery.Business.Services
{
    internal class DriverCategoryService : GenericEntityService<DriverCategory, IDriverCategoryRepository>, IDriverCategoryService
    {
        public DriverCategoryService(IDriverCategoryRepository repository) : base(repository)
        {
        }

        /// <summary>
        /// Uses base.GetMany rather than base.GetSingle so that a matching row of another type
        /// cannot hide a courier row. The first courier match wins, or null when there is none.
        /// </summary>
        public override DriverCategory GetSingle(Expression<Func<DriverCategory, bool>> filter)
        {
            return base.GetMany(filter)
                .Where(dc => dc.DriverCategoryTypeId == (int)FactureOutputType.Courier)
                .FirstOrDefault();
        }

        public override DriverCategory GetSingle(Expression<Func<DriverCategory, bool>> filter, params string[] includePathes)
        {
            return base.GetMany(filter, includePathes)
                .Where(dc => dc.DriverCategoryTypeId == (int)FactureOutputType.Courier)
                .FirstOrDefault();
        }

        /// <summary>
        /// Example: if the filter matches three categories and one of them is a courier category,
        /// the list holds only that one. An empty base result gives an empty list, never null.
        /// </summary>
        public override List<DriverCategory> GetMany(Expression<Func<DriverCategory, bool>> filter)
        {
            return base.GetMany(filter)
                .Where(dc => dc.DriverCategoryTypeId == (int)FactureOutputType.Courier)
                .ToList();
        }

        public override List<DriverCategory> GetMany(Expression<Func<DriverCategory, bool>> filter, params string[] includePathes)
        {
            return base.GetMany(filter, includePathes)
                .Where(dc => dc.DriverCategoryTypeId == (int)FactureOutputType.Courier)
                .ToList();
        }

        /// <summary>
        /// Like the overload with include paths below, this one keeps only groups of type 2.
        /// </summary>
        public override List<DriverCategory> GetAll()
        {
            return base.GetAll()
                .Where(dc => dc.DriverCategoryTypeId == (int)FactureOutputType.Courier)
                .ToList();
        }

        /// <summary>
        /// This overload keeps only groups of type 2.
        /// </summary>
        public override List<DriverCategory> GetAll(params string[] includePathes)
        {
            return base.GetAll(includePathes)
                .Where(dc => dc.DriverCategoryTypeId == (int)FactureOutputType.Courier)
                .ToList();
        }

        /// <summary>
        /// Calls the base implementation directly rather than the filtered override above, so
        /// results are not limited to courier categories; all six FactureOutputKind methods follow
        /// this pattern.
        /// </summary>
        public DriverCategory GetSingleFactureOutputKind(Expression<Func<DriverCategory, bool>> filter)
        {
            return base.GetSingle(filter);
        }

        public DriverCategory GetSingleFactureOutputKind(Expression<Func<DriverCategory, bool>> filter, params string[] includePathes)
        {
            return base.GetSingle(filter, includePathes);
        }

        public List<DriverCategory> GetManyFactureOutputKinds(Expression<Func<DriverCategory, bool>> filter)
        {
            return base.GetMany(filter);
        }

        public List<DriverCategory> GetManyFactureOutputKinds(Expression<Func<DriverCategory, bool>> filter, params string[] includePathes)
        {
            return base.GetMany(filter, includePathes);
        }

        public List<DriverCategory> GetAllFactureOutputKinds()
        {
            return base.GetAll();
        }

        public List<DriverCategory> GetAllFactureOutputKinds(params string[] includePathes)
        {
            return base.GetAll(includePathes);
        }
    }
}
