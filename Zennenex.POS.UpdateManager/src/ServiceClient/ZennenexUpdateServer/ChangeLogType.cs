/*
 * Kinds of change-log entries, starting at 1, so the default value 0 has no name.
 */
namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer
{
    public enum ChangeLogType : int
    {
        Feature = 1,
        Improvement = 2,
        BugFix = 3
    }
}
