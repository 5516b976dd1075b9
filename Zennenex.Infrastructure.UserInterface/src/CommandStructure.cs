/*
 * Contracts for runnable commands. Every command has a name and a display name, and can be
 * validated and executed. Entity commands add ordering, show, visible and enable flags for list
 * and form placement, plus the entity they act on. Separate validator and executor interfaces take
 * the entity as an argument and require it to be equatable.
 */
using System;

namespace Zennenex.Infrastructure.UserInterface
{
    public interface IBaseCommand
    {
        String Name { get; }
        String DisplayName { get; }
        CommandExecutionResult Execute();
        CommandExecutionResult ExecuteInternal();
        CommandExecutionValidationResult ValidateExecute();
    }

    public interface IEntityBaseCommand<TEntity> : IBaseCommand where TEntity : class
    {
        Int32 OrderOnList { get; }
        Boolean ShowOnList { get; }
        Boolean VisibleOnList { get; }
        Boolean EnableOnList { get; }

        Int32 OrderOnForm { get; }
        Boolean ShowOnForm { get; }
        Boolean VisibleOnForm { get; }
        Boolean EnableOnForm { get; }
        Boolean RequireEntity { get; }

        TEntity Entity { get; set; }
    }

    public interface ICommandExecutionValidator<TEntity> where TEntity : class, IEquatable<TEntity>
    {
        CommandExecutionValidationResult Validate(TEntity entity);
    }

    public interface IAttachedCommandExecutor<TEntity> where TEntity : class, IEquatable<TEntity>
    {
        CommandExecutionResult Execute(TEntity entity);
    }
}
