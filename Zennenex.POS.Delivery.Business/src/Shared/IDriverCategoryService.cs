/*
 * Extends the generic category contract with FactureOutputKind reads. In DriverCategoryService
 * these skip the courier-only filter that the inherited GetSingle, GetMany and GetAll apply, so
 * they are how callers read every category type.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.Delivery.Business.Shared
{
    public interface IDriverCategoryService : IEntityService<DriverCategory>
    {
        DriverCategory GetSingleFactureOutputKind(Expression<Func<DriverCategory, bool>> filter);

        DriverCategory GetSingleFactureOutputKind(Expression<Func<DriverCategory, bool>> filter, params string[] includePathes);

        List<DriverCategory> GetManyFactureOutputKinds(Expression<Func<DriverCategory, bool>> filter);

        List<DriverCategory> GetManyFactureOutputKinds(Expression<Func<DriverCategory, bool>> filter, params string[] includePathes);

        List<DriverCategory> GetAllFactureOutputKinds();

        List<DriverCategory> GetAllFactureOutputKinds(params string[] includePathes);
    }
}
