/*
 * Process-wide connection string; null until something assigns it.
 */
namespace Zennenex.Reporting.Base.Business
{
    public static class Settings
    {
        public static string ConnectionString { get; set; }
    }
}
