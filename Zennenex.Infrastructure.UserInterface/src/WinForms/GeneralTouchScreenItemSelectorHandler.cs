using System;

namespace Zennenex.Infrastructure.UserInterface.WinForms
{
    /// <summary>
    /// Touch-screen selector handler whose button text comes from the given selector
    /// </summary>
    public class GeneralTouchScreenItemSelectorHandler<TEntity> : ISimpleTouchScreenItemSelectorHandler<TEntity>
    {
        public Func<TEntity, String> DisplaySelector { get; private set; }

        public GeneralTouchScreenItemSelectorHandler(Func<TEntity, String> displaySelector)
        {
            DisplaySelector = displaySelector;
        }
    }
}
