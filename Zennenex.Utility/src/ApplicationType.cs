/*
 * Names a set of application kinds as a plain enum with no logic of its own.
 */
namespace Zennenex.Utility
{
    public enum ApplicationType
    {
        /// <summary>
        /// Values are implicit, counting from 0 in declaration order, so inserting or reordering
        /// members renumbers them.
        /// </summary>
        LORVIRO,
        PocketPC,
        LicenceManager,
        OnlineTelrotecWinService,
        KitchenMonitor,
        ControlCenter,
        CallCenter,
        CustomerClub,
        NewCallerIdService,
        DeploymentConfigFile
    }
}
