/*
 * Keeps an inventory's linked account in step with the inventory's name. It looks up the
 * inventory, then that inventory's account, and rewrites the account's name and description.
 */
using Zennenex.Accounting.Business.Shared;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Business.Shared;
namespace Zennenex.POS.BusinessLogic.InventoryModule
{
    public class InventoryService
    {
        public void UpdateRelatedInventoryAccount(int inventoryId, string inventoryName)
        {
            var inventory = Controller.GetService<IInventoryService>().GetSingle(i => i.Id == inventoryId);
            if (inventory != null)
            {
                // A null AccountId becomes 0, so the lookup runs with id 0. When no account has
                // that id, the method returns without changes.
                var accountId = inventory.AccountId ?? 0;

                var accountService = Controller.GetService<IAccountService>();
                var account = accountService.GetSingle(a => a.Id == accountId);
                if (account == null)
                    return;

                account.Name = inventoryName;
                account.Descriptions = "حساب انبار " + inventoryName;
                accountService.Edit(account);
            }
        }
    }
}
