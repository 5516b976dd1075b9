namespace Zennenex.Infrastructure.UserInterface
{
    /// <summary>
    /// Represents a command execution validation error
    /// </summary>
    public class CommandExecutionValidationError
    {
        /// <summary>
        /// Gets/Sets summary of the validation error
        /// </summary>
        public string Summary { get; set; }

        /// <summary>
        /// Gets/Sets description of the validation error
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Creates a CommandExecutionValidationError object
        /// </summary>
        public CommandExecutionValidationError()
        {
            
        }

        /// <summary>
        /// Create a CommandExecutionValidationError object
        /// </summary>
        /// <param name="summary">Summary of the error</param>
        public CommandExecutionValidationError(string summary)
        {
            // Description stays null here. GetExecutionValidationErrors treats null like empty and
            // prints only the summary line.
            Summary = summary;
        }

        /// <summary>
        /// Creates a CommandExecutionValidationError object
        /// </summary>
        /// <param name="summary">Summary of the error</param>
        /// <param name="description">Description of the error</param>
        public CommandExecutionValidationError(string summary, string description)
        {
            // Either argument may be null or empty; a null or empty description adds no indented
            // line when the errors are formatted.
            Summary = summary;
            Description = description;
        }
    }
}
