namespace Zennenex.Infrastructure.UserInterface
{
    /// <summary>
    /// Base class for all commands
    /// </summary>
    public abstract class BaseCommand : IBaseCommand
    {
        /// <summary>
        /// User-Friendly name of the command
        /// </summary>
        public abstract string DisplayName
        {
            // Text shown to the user; Name, not this, identifies the command.
            get;
        }

        /// <summary>
        /// Should define a unique name for the command in a specific context
        /// </summary>
        public abstract string Name
        {
            get;
        }

        /// <summary>
        /// Execute the command
        /// </summary>
        /// <returns>CommandExecutionResult</returns>
        public virtual CommandExecutionResult Execute()
        {
            // Execute runs ExecuteInternal directly and never calls ValidateExecute. A caller that
            // needs validation must call ValidateExecute first and act on its result.
            return ExecuteInternal();
        }

        /// <summary>
        /// Implements the actual execution of the command
        /// </summary>
        /// <returns>CommandExecutionResult</returns>
        public abstract CommandExecutionResult ExecuteInternal();

        /// <summary>
        /// Validates the execution of the command
        /// </summary>
        /// <returns>CommandExecutionValidationResult</returns>
        public abstract CommandExecutionValidationResult ValidateExecute();
    }
}
