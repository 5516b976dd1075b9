namespace Zennenex.Infrastructure.UserInterface
{
    /// <summary>
    /// Result of validating the input of a form; valid until an error is set
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// Gets/Sets whether the input is valid or not
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Gets/Sets the message shown when the input is not valid
        /// </summary>
        public string ValidationError { get; set; }

        public ValidationResult()
        {
            IsValid = true;
            ValidationError = "";
        }
    }
}
