/*
 * Provides the generic entity operations for ControlCenterChargeBranchStockItem rows.
 * EditControlCenterChargeBranchStock resolves this service to delete and re-add a charge's items.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.Infrastructure.Data;
using System.Linq.Expressions;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.ControlCenter.Data.Shared;

namespace Zennenex.POS.ControlCenter.Business.Services.Common
{
    public class ControlCenterChargeBranchStockItemService : GenericEntityService<Model.ControlCenter.EntityModels.ControlCenterChargeBranchStockItem, IControlCenterChargeBranchStockItemRepository>, IControlCenterChargeBranchStockItemService
    {
        /// <summary>
        /// Only forwards the repository to GenericEntityService; it declares no members of its own.
        /// </summary>
        public ControlCenterChargeBranchStockItemService(IControlCenterChargeBranchStockItemRepository repository)
            : base(repository)
        {
        }
    }
}
