using System;
using System.Collections.Generic;

namespace Zennenex.Infrastructure.UserInterface
{
    /// <summary>
    /// Represents the result of the execution of a command
    /// </summary>
    public class CommandExecutionResult
    {
        /// <summary>
        /// Gets/Sets whether the command has been executed or not
        /// </summary>
        public bool IsExecuted
        {
            get;
            set;
        }

        /// <summary>
        /// Whether the command has been executed regarding validation rules or not
        /// </summary>
        public bool HasExecutionValidationErrors { get; set; }

        /// <summary>
        /// Gets information regarding command execution validation errors
        /// </summary>
        public CommandExecutionValidationResult CommandExecutionValidationResult { get; private set; }

        /// <summary>
        /// Never null after either constructor. The getter returns the live list, so adding through
        /// it directly leaves IsExecuted unchanged.
        /// </summary>
        private List<CommandExecutionError> _executionErrors;
        /// <summary>
        /// Gets the collection of Execution Errors
        /// </summary>
        public List<CommandExecutionError> ExecutionErrors
        {
            get { return _executionErrors; }
        }

        /// <summary>
        /// Adds an execution error 
        /// </summary>
        /// <param name="summary">summary of the error</param>
        public void AddExecutionError(string summary)
        {
            // An empty description makes GetExecutionErrors print only the summary line for this
            // error.
            AddExecutionError(summary, "");
        }

        /// <summary>
        /// Adds an execution error
        /// </summary>
        /// <param name="summary">Summary of the error</param>
        /// <param name="description">Description of the error</param>
        public void AddExecutionError(string summary, string description)
        {
            AddExecutionError(new CommandExecutionError(summary, description));
        }

        /// <summary>
        /// Adds an execution error
        /// </summary>
        /// <param name="validationError">Validation Error to add</param>
        public void AddExecutionError(CommandExecutionError validationError)
        {
            _executionErrors.Add(validationError);

            // Any added error marks the result as not executed. Nothing here sets it back to true.
            IsExecuted = false;
        }

        /// <summary>
        /// Returns the string representation of the execution errors
        /// </summary>
        /// <returns>string</returns>
        public string GetExecutionErrors()
        {
            // With errors ("Stock low", "Item 5") and ("Closed", ""), the output is "- Stock low",
            // "    Item 5", a blank line, "- Closed", and a blank line. An empty list returns "".
            string executionErrors = "";

            foreach (CommandExecutionError error in _executionErrors)
            {
                executionErrors += string.Format("- {0}{1}", error.Summary, Environment.NewLine);

                if (!string.IsNullOrEmpty(error.Description))
                    executionErrors += string.Format("    {0}{1}", error.Description, Environment.NewLine);

                executionErrors += Environment.NewLine;
            }

            return executionErrors;
        }

        /// <summary>
        /// Creates a CommandExecutionResult object
        /// </summary>
        public CommandExecutionResult()
        {
            _executionErrors = new List<CommandExecutionError>();
            // A fresh result counts as executed until the first error is added.
            IsExecuted = true;
        }

        /// <summary>
        /// Creates a CommandExecutionResult object
        /// </summary>
        /// <param name="validationResult"></param>
        public CommandExecutionResult(CommandExecutionValidationResult validationResult)
        {
            _executionErrors = new List<CommandExecutionError>();
            CommandExecutionValidationResult = validationResult;
            IsExecuted = false;
            // Marks a run that stopped at validation. The error list starts empty; the reasons
            // live in CommandExecutionValidationResult, which stays null with the other
            // constructor.
            HasExecutionValidationErrors = true;
        }
    }
}
