/*
 * States a command can reach, including Skiped after Skip.
 */
namespace Zennenex.POS.UpdateManager.Business.Upgrade.Commands
{
    public enum CommandStatus : int
    {
        NotStarted = 0,
        InProgress,
        Finished,
        Failed,
        Skiped
    }
}
