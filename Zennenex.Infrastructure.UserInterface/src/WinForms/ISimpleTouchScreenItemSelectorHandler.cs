/*
 * Supplies the function that turns each selector item into its button text.
 */
using System;

namespace Zennenex.Infrastructure.UserInterface.WinForms
{
    public interface ISimpleTouchScreenItemSelectorHandler<TEntity>
    {
        Func<TEntity, String> DisplaySelector { get; }
    }
}
