/*
 * Declares a data-saver contract that adds one operation taking a charge-branch stock DTO.
 */
using Zennenex.POS.Model.ControlCenter.DTO;

namespace Zennenex.POS.ControlCenter.Business.Shared.Client
{
    public interface IDataChargeBranchSaverService : IDataSaverService
    {
        void UpdateControlCenterChargeBranchStocks(ControlCenterChargeBranchStockDto controlCenterChargeBranchStock);
    }
}
