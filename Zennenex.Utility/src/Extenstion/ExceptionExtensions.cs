/*
 * Builds a plain-text report of an exception and its chain of inner exceptions, one delimited
 * section each from outermost to innermost. Each section holds the type, message and stack trace.
 * Sections for Entity Framework validation failures also list every validation message.
 */
using System;
using System.Data.Entity.Validation;
using System.Linq;
using System.Text;

namespace Zennenex.Utility.Extenstion
{
    public static class ExceptionExtensions
    {
        #region Setters/Getters

        #endregion

        #region Client Methods

        public static string ToDetailedInfo(this Exception exception)
        {
            var stringBuilder = new StringBuilder();

            var tempException = exception;

            // Walks InnerException until null, so a null input gives an empty string.
            while (tempException != null)
            {
                stringBuilder.AppendLine("--------------------------- Start section");
                stringBuilder.AppendLine("Exception type: " + tempException.GetType().FullName);
                stringBuilder.AppendLine("Message       : " + tempException.Message);
                stringBuilder.AppendLine("Stacktrace:");
                stringBuilder.AppendLine(tempException.StackTrace);
                // The exact type is compared, so a subclass of DbEntityValidationException gets no
                // validation list.
                if (typeof(DbEntityValidationException) == tempException.GetType())
                {
                    // The cast selects the private overload below by its more specific parameter
                    // type, instead of recursing into this method.
                    stringBuilder.AppendLine(ToDetailedInfo((DbEntityValidationException)tempException));
                }
                stringBuilder.AppendLine("--------------------------- End section");

                tempException = tempException.InnerException;
            }

            return stringBuilder.ToString();
        }

        private static string ToDetailedInfo(this DbEntityValidationException exception)
        {
            // Flattens the errors of all failing entities into one sequence, which is then joined
            // with "; ".
            var errorMessages = exception.EntityValidationErrors
                .SelectMany(x => x.ValidationErrors)
                .Select(x => x.ErrorMessage);

            var fullErrorMessage = string.Join("; ", errorMessages);

            return $"{exception.Message} The validation errors are: {fullErrorMessage}";
        }
        #endregion
    }
}
