/*
 * Holds module-wide constants; the inventory module's id is fixed at 1.
 */
namespace Zennenex.LegacyInventory.Business
{
    public class ModuleProperties
    {
        public static int InventoryModuleId { get { return 1; } }

    }
}
