/*
 * Branch entity that carries a SettingItemCollection of its own settings.
 */
namespace Garnono.Core.Models
{
    public class Branch : EntityBase
    {
        public SettingItemCollection BranchSettings;
    }
}
