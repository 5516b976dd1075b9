/*
 * Signals a database version mismatch; GetFullDetails is overridden to return an empty string, so
 * no inner messages are listed.
 */
namespace Zennenex.POS.UpdateManager
{
    public class DatabaseVersionMismatchException : UpdateManagerException
    {
        public DatabaseVersionMismatchException(string message, string details)
            : base(message, details)
        { }

        public override string GetFullDetails()
        {
            return "";
        }
    }
}
