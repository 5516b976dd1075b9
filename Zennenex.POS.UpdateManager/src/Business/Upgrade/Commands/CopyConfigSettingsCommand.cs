/*
 * Copies every setting key and its value from one config file into another through
 * ConfigFileUtility, one key at a time.
 */
using Zennenex.POS.UpdateManager.Utilities;

namespace Zennenex.POS.UpdateManager.Business.Upgrade.Commands
{
    public class CopyConfigSettingsCommand : BaseCommand
    {
        public override bool SupportProgressPercentage => false;
        public override bool SupportProgressText => false;
        public string SourceConfigFilePath { get; set; }
        public string DestinationConfigFilePath { get; set; }

        public CopyConfigSettingsCommand(string sourceConfigFilePath, string destinationConfigFilePath)
        {
            SourceConfigFilePath = sourceConfigFilePath;
            DestinationConfigFilePath = destinationConfigFilePath;
        }

        public override void Execute()
        {
            Status = CommandStatus.InProgress;

            // There is no try/catch here, so a failure in ConfigFileUtility propagates to the
            // caller and leaves Status at InProgress. An empty key list still ends Finished.
            var keys = ConfigFileUtility.GetAllKeys(SourceConfigFilePath);

            foreach (var key in keys)
            {
                var value = ConfigFileUtility.GetValue(SourceConfigFilePath, key);
                ConfigFileUtility.SetValue(DestinationConfigFilePath, key, value);
            }

            Status = CommandStatus.Finished;
        }
    }

}
