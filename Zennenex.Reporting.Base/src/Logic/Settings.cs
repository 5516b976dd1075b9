/*
 * Holds one process-wide connection string; it is null until set, and all callers share the last
 * value assigned.
 */
namespace Zennenex.Reporting.Base.Logic
{
    public static class Settings
    {
        static string _connectionString;

        public static string ConnectionString
        {
            get
            {
                return _connectionString;
            }
            set
            {
                _connectionString = value;
            }
        }
    }
}
