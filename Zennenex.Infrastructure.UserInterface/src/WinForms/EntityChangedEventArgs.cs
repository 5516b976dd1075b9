using System;

namespace Zennenex.Infrastructure.UserInterface.WinForms
{
    /// <summary>
    /// Event arguments carrying the entity that has changed
    /// </summary>
    /// <typeparam name="TEntity">Type of the entity</typeparam>
    public class EntityChangedEventArgs<TEntity> : EventArgs
    {
        public TEntity Entity { get; set; }

        /// <summary>
        /// The entity is stored exactly as passed, with no null check.
        /// </summary>
        public EntityChangedEventArgs(TEntity entity)
        {
            Entity = entity;
        }
    }
}
