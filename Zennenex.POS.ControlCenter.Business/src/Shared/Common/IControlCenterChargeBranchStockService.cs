/*
 * Declares the ControlCenterChargeBranchStock entity service. It adds a create call fed by a DTO
 * and an edit call that takes and returns the entity.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.ControlCenter.DTO;

namespace Zennenex.POS.ControlCenter.Business.Shared.Common
{
    public interface IControlCenterChargeBranchStockService : IEntityService<ControlCenterChargeBranchStock>
    {
        /// <summary>
        /// Takes the same DTO type that IChargeBranchStock.UpdateControlCenterChargeBranchStocks
        /// receives.
        /// </summary>
        void CreatePurchaseFactureChargeBrnachStock(ControlCenterChargeBranchStockDto controlCenterChargeBranchStockDto);
        ControlCenterChargeBranchStock EditControlCenterChargeBranchStock(ControlCenterChargeBranchStock entity);
    }
}
