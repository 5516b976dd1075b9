/*
 * Exposes the plural entity name used by a generic management handler over TEntity.
 */
using Zennenex.Infrastructure.UserInterface.WinForms.NewBase;
using System;
using System.Windows.Forms;

namespace Zennenex.Infrastructure.UserInterface.WinForms.BaseControls
{
    public interface IBaseGenericEntityManagementHandler<TEntity>
    {
        String EntityPluralName { get; }
    }
}
