/*
 * States of an upgrade run, including a separate rollback phase.
 */
namespace Zennenex.POS.UpdateManager.Business.Upgrade
{
    public enum UpgradeManagerStatus : int
    {
        NotInitialized = 0,
        NotStarted,
        InProgress,
        Finished,
        Failed,
        RollbackInProgress,
        RollbackFinished,
        RollbackFailed
    }
}
