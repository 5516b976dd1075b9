/*
 * Contract for producing a description string for an inventory operation by id.
 */
namespace Zennenex.LegacyInventory.Business.Shared.InventoryOperations
{
    public interface IBaseInventoryOperationService
    {
        string GetDescriptions(int id);
    }
}
