/*
 * Exposes drivers through the generic entity service and limits the standard reads to drivers
 * whose category's DriverCategoryTypeId equals FactureOutputType.Courier, while the FactureOutput
 * methods go straight to the base reads. The GetSingle and GetMany overrides always load the
 * DriverCategory navigation so the test can read it, then filter the returned list in memory. The
 * last three methods pass delivery info, state updates and bulk invoice assignment straight to the
 * repository.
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
    internal class DriverService : GenericEntityService<Driver, IDriverRepository>, IDriverService
    {
        public DriverService(IDriverRepository repository) : base(repository)
        {
        }

        /// <summary>
        /// Filtering happens in memory after the base query, so the first courier whose
        /// group's DriverCategoryTypeId is 2 is returned, or null when none is.
        /// </summary>
        public override Driver GetSingle(Expression<Func<Driver, bool>> filter)
        {
            // The null check drops drivers with no category instead of throwing on them.
            return base.GetMany(filter, "DriverCategory").Where(dc => dc.DriverCategory != null && dc.DriverCategory.DriverCategoryTypeId == (int)FactureOutputType.Courier).FirstOrDefault();
        }

        public override Driver GetSingle(Expression<Func<Driver, bool>> filter, params string[] includePathes)
        {
            // The caller's include paths are kept and DriverCategory is appended, and a null array
            // is treated as empty, so the category is always loaded. Example: a one-element array
            // becomes two elements with DriverCategory last.
            return base.GetMany(filter, (includePathes ?? new string[0]).Concat(new[] { "DriverCategory" }).ToArray()).Where(dc => dc.DriverCategory != null && dc.DriverCategory.DriverCategoryTypeId == (int)FactureOutputType.Courier).FirstOrDefault();
        }

        public override List<Driver> GetMany(Expression<Func<Driver, bool>> filter)
        {
            return base.GetMany(filter, "DriverCategory").Where(dc => dc.DriverCategory != null && dc.DriverCategory.DriverCategoryTypeId == (int)FactureOutputType.Courier).ToList();
        }

        public override List<Driver> GetMany(Expression<Func<Driver, bool>> filter, params string[] includePathes)
        {
            return base.GetMany(filter, (includePathes ?? new string[0]).Concat(new[] { "DriverCategory" }).ToArray()).Where(dc => dc.DriverCategory != null && dc.DriverCategory.DriverCategoryTypeId == (int)FactureOutputType.Courier).ToList();
        }

        /// <summary>
        /// GetAll filters on the group's DriverCategoryTypeId being 2, as do the GetSingle and
        /// GetMany overrides above.
        /// </summary>
        public override List<Driver> GetAll()
        {
            // Unlike the overrides above, the courier test is handed to base.GetMany as its
            // filter, so it runs inside the base query rather than on the returned list, and no
            // DriverCategory include is added.
            return base.GetMany(d => (d.DriverCategory.DriverCategoryTypeId == (int)FactureOutputType.Courier));
        }

        public override List<Driver> GetAll(params string[] includePathes)
        {
            return base.GetMany(d => (d.DriverCategory.DriverCategoryTypeId == (int)FactureOutputType.Courier), includePathes);
        }
        /// <summary>
        /// Calls the base read directly, so drivers of any category type come back; the six
        /// FactureOutput read methods share this pattern.
        /// </summary>
        public Driver GetSingleFactureOutput(Expression<Func<Driver, bool>> filter)
        {
            return base.GetSingle(filter);
        }

        public Driver GetSingleFactureOutput(Expression<Func<Driver, bool>> filter, params string[] includePathes)
        {
            return base.GetSingle(filter, includePathes);
        }

        public List<Driver> GetManyFactureOutputs(Expression<Func<Driver, bool>> filter)
        {
            return base.GetMany(filter);
        }

        public List<Driver> GetManyFactureOutputs(Expression<Func<Driver, bool>> filter, params string[] includePathes)
        {
            return base.GetMany(filter, includePathes);
        }

        public List<Driver> GetAllFactureOutputs()
        {
            return base.GetAll();
        }

        public List<Driver> GetAllFactureOutputs(params string[] includePathes)
        {
            return base.GetAll(includePathes);
        }

        /// <summary>
        /// Delegates to the repository field inherited from the base service; nothing is filtered
        /// or changed here.
        /// </summary>
        public List<CourierDeliveryInfo> GetFactureOutputDeliveryInfo(int? driverId = null)
        {
            return _repository.GetFactureOutputDeliveryInfo(driverId);
        }

        public void UpdateFactureOutputState(int id, int factureOutputState, int factureId = 0)
        {
            _repository.UpdateFactureOutputState(id, factureOutputState, factureId);
        }

        public void AssignAllInvoicesToDriver(int driverId, List<int> notAssignInvoiceIdListToDriver)
        {
            _repository.AssignAllInvoicesToDriver(driverId, notAssignInvoiceIdListToDriver);
        }
    }
}
