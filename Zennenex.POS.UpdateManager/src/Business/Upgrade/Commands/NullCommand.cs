/*
 * A command with no work: Execute only sets Status to Finished.
 */
namespace Zennenex.POS.UpdateManager.Business.Upgrade.Commands
{
    public class NullCommand : BaseCommand
    {
        public override bool SupportProgressPercentage => false;
        public override bool SupportProgressText => false;

        public override void Execute()
        {
            Status = CommandStatus.Finished;
        }
    }
}
