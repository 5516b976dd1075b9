namespace Zennenex.Infrastructure.UserInterface
{
    /// <summary>
    /// Represents a command execution error
    /// </summary>
    public class CommandExecutionError
    {
        /// <summary>
        /// Gets/Sets summary of the execution error
        /// </summary>
        public string Summary { get; set; }

        /// <summary>
        /// Gets/Sets description of the execution error
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Creates a CommandExecutionError object
        /// </summary>
        public CommandExecutionError()
        {
            
        }

        /// <summary>
        /// Create a CommandExecutionError object
        /// </summary>
        /// <param name="summary">Summary of the error</param>
        public CommandExecutionError(string summary)
        {
            // Description stays null here. GetExecutionErrors treats null like empty and prints
            // only the summary line.
            Summary = summary;
        }

        /// <summary>
        /// Creates a CommandExecutionError object
        /// </summary>
        /// <param name="summary">Summary of the error</param>
        /// <param name="description">Description of the error</param>
        public CommandExecutionError(string summary, string description)
        {
            // Either argument may be null or empty; a null or empty description adds no second
            // line when the errors are formatted.
            Summary = summary;
            Description = description;
        }
    }
}
