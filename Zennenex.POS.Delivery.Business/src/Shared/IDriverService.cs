/*
 * Extends the generic driver contract with FactureOutput reads, which in DriverService return
 * drivers of every category type while the inherited reads keep only courier drivers. It also adds
 * delivery-info, state-update and invoice-assignment operations that DriverService passes straight
 * to its repository.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.Delivery.Business.Shared
{
    public interface IDriverService : IEntityService<Driver>
    {
        Driver GetSingleFactureOutput(Expression<Func<Driver, bool>> filter);

        Driver GetSingleFactureOutput(Expression<Func<Driver, bool>> filter, params string[] includePathes);

        List<Driver> GetManyFactureOutputs(Expression<Func<Driver, bool>> filter);

        List<Driver> GetManyFactureOutputs(Expression<Func<Driver, bool>> filter, params string[] includePathes);

        List<Driver> GetAllFactureOutputs();

        List<Driver> GetAllFactureOutputs(params string[] includePathes);

        List<CourierDeliveryInfo> GetFactureOutputDeliveryInfo(int? driverId = null);

        /// <summary>
        /// factureId is the invoice the state change belongs to; the console passes none (0).
        /// </summary>
        void UpdateFactureOutputState(int id, int factureOutputState, int factureId = 0);

        void AssignAllInvoicesToDriver(int driverId, List<int> notAssignInvoiceIdListToDriver);
    }
}
