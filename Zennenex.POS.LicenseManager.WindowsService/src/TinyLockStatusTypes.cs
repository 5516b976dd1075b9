namespace Zennenex.POS.LicenseManager.WindowsService
{
    /// <summary>
    /// What went wrong with the hardware lock; each maps to a status of Statuses.
    /// </summary>
    enum TinyLockStatusTypes
    {
        TinyNotRegistered,
        TinyAssemblyNotFound,
        LockNotFound,
        InvalidLock,
        NetworkProblems,
        ClientsCountExceeded,
        ClientFirewallIsOn,
        TransferedDataManipulated,
        LockDataManipulated,
        UsbPortShared,
        UnknownError
    }
}
