using System;
using System.Collections.Generic;

namespace Zennenex.Infrastructure.UserInterface
{
    /// <summary>
    /// Represents the result of the validation of command execution
    /// </summary>
    public class CommandExecutionValidationResult
    {
        /// <summary>
        /// Gets/Sets whether what has to be validated for the execution of command is valid or not
        /// </summary>
        public bool IsValid
        {
            get;
            set;
        }

        /// <summary>
        /// Never null after construction. The getter returns the live list, so adding through it
        /// directly leaves IsValid true.
        /// </summary>
        private List<CommandExecutionValidationError> _executionValidationErrors;
        /// <summary>
        /// Gets the collection of Execution Validation Errors
        /// </summary>
        public List<CommandExecutionValidationError> ExecutionValidationErrors
        {
            get { return _executionValidationErrors; }
        }

        /// <summary>
        /// Adds an execution validation error 
        /// </summary>
        /// <param name="summary">summary of the error</param>
        public void AddExecutionValidationError(string summary)
        {
            // An empty description makes the formatted output show only the summary for this
            // error.
            AddExecutionValidationError(summary, "");
        }

        /// <summary>
        /// Adds an execution validation error
        /// </summary>
        /// <param name="summary">Summary of the error</param>
        /// <param name="description">Description of the error</param>
        public void AddExecutionValidationError(string summary, string description)
        {
            AddExecutionValidationError(new CommandExecutionValidationError(summary, description));
        }

        /// <summary>
        /// Adds an execution validation error
        /// </summary>
        /// <param name="validationError">Validation Error to add</param>
        public void AddExecutionValidationError(CommandExecutionValidationError validationError)
        {
            _executionValidationErrors.Add(validationError);

            // One added error is enough to make the result invalid. Nothing here sets IsValid back
            // to true.
            IsValid = false;
        }

        /// <summary>
        /// Returns the string representation of the execution validation errors
        /// </summary>
        /// <returns>string</returns>
        public string GetExecutionValidationErrors()
        {
            // With errors ("Price missing", "Enter a price") and ("No items", ""), the output is
            // two "- " lines. Only the first has an indented second line, and each entry ends with
            // a blank line. An empty list returns "".
            string executionValidationErrors = "";

            foreach (CommandExecutionValidationError error in _executionValidationErrors)
            {
                executionValidationErrors += string.Format("- {0}{1}", error.Summary, Environment.NewLine);

                if (!string.IsNullOrEmpty(error.Description))
                    executionValidationErrors += string.Format("    {0}{1}", error.Description, Environment.NewLine);

                executionValidationErrors += Environment.NewLine;
            }

            return executionValidationErrors;
        }

        /// <summary>
        /// Creates a CommandExecutionValidationResult object
        /// </summary>
        public CommandExecutionValidationResult()
        {
            _executionValidationErrors = new List<CommandExecutionValidationError>();
            // An unchanged result counts as valid; no errors means pass.
            IsValid = true;
        }
    }
}
