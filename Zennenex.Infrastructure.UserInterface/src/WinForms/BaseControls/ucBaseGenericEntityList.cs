using System;

namespace Zennenex.Infrastructure.UserInterface.WinForms.BaseControls
{
    /// <summary>
    /// Entity grid of the management controls and dialogs; its items are given by the control that
    /// holds it, so it loads nothing by itself
    /// </summary>
    public abstract class ucBaseGenericEntityList<TEntity> : ucGenericEntityList<TEntity>
        where TEntity : class, IEquatable<TEntity>
    {
        public override void LoadItems()
        {
        }
    }
}
