namespace Zennenex.Infrastructure.Setting
{
    /// <summary>
    /// Settings the business classes read at start; the log appender name is the one the utility
    /// logger writes to.
    /// </summary>
    public static class Settings
    {
        public static string LogAppenderName
        {
            get { return Utility.LogManager.Logger.LogAppenderName; }
        }
    }
}
