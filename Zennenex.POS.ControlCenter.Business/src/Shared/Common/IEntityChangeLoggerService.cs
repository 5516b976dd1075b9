/*
 * Declares notifications, each given an id, for updated wares, ware categories and descriptions.
 */
namespace Zennenex.POS.ControlCenter.Business.Shared.Common
{
    public interface IEntityChangeLoggerService
    {
        void WareUpdated(int id);
        void WareCategoryUpdated(int id);
        void DescriptionUpdated(int id);
    }
}
