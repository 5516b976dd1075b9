using System.Collections.Generic;

namespace Zennenex.Infrastructure.UserInterface
{
    /// <summary>
    /// Base class for all entity commands
    /// </summary>
    public abstract class EntityBaseCommand<TEntity> : BaseCommand, IEntityBaseCommand<TEntity>
        where TEntity : class
    {
        /// <summary>
        /// Should return OrderOnList of the command used for List View 
        /// </summary>
        public abstract int OrderOnList { get; }

        /// <summary>
        /// Should return whether the command should be shown on List View or not
        /// </summary>
        public abstract bool ShowOnList { get; }
        
        /// <summary>
        /// Should return whether the command should be visible on List View or not
        /// </summary>
        public abstract bool VisibleOnList { get; }

        /// <summary>
        /// Should return whether the command should be enable on List View or not
        /// </summary>
        public abstract bool EnableOnList { get; }

        /// <summary>
        /// Should return OrderOnForm of the command used for Form View
        /// </summary>
        public abstract int OrderOnForm { get; }

        /// <summary>
        /// Should return whether the command should be shown on Form View or not
        /// </summary>
        public abstract bool ShowOnForm { get; }
        
        /// <summary>
        /// Should return whether the command should be visible on Form View or not
        /// </summary>
        public abstract bool VisibleOnForm { get; }

        /// <summary>
        /// Should return whether the command should be enable on Form View or not
        /// </summary>
        public abstract bool EnableOnForm { get; }

        /// <summary>
        /// Should Access the entity on which command should be executed against
        /// </summary>
        public abstract TEntity Entity { get; set; }

        /// <summary>
        /// Should return whether the command needs an entity or not for execution
        /// </summary>
        public abstract bool RequireEntity { get; }

        /// <summary>
        /// Execute the command
        /// </summary>
        /// <returns>CommandExecutionResult</returns>
        public override CommandExecutionResult Execute()
        {
            // Like the base, this runs ExecuteInternal without calling ValidateExecute and without
            // checking RequireEntity against Entity. Any check that Entity is set must happen in
            // the caller or in ExecuteInternal, and ExecuteInternal may see a null Entity.
            return ExecuteInternal();
        }
    }
}
