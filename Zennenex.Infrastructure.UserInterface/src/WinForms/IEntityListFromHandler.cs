/*
 * Backs an entity list form: plural name, data loading, add, edit and delete permission checks per
 * entity, and deletion.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.Infrastructure.UserInterface.WinForms
{
    public interface IEntityListFromHandler<TEntity>
    {
        String EntityPluralName { get; }
        IEnumerable<TEntity> LoadData();
        Boolean CanAddEntity();
        Boolean CanEditEntity(TEntity entity);
        Boolean CanDeleteEntity(TEntity entity);
        void Delete(TEntity entity);
    }
}
