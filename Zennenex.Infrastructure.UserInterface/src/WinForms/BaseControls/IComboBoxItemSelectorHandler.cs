/*
 * Feeds a combo box selector with the items to list and functions mapping each item to display
 * text and integer key.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.Infrastructure.UserInterface.WinForms.BaseControls
{
    public interface IComboBoxItemSelectorHandler<TEntity>
    {
        IEnumerable<TEntity> GetItems();
        Func<TEntity, String> DisplaySelector { get; }
        Func<TEntity, Int32> PrimaryKeySelector { get; }
    }
}
