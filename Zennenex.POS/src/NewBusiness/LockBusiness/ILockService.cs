/*
 * Checks a device id against a named license feature; it returns no value.
 */
namespace Zennenex.POS.NewBusiness.LockBusiness
{
    public interface ILockService
    {
        void CheckLicense(string deviceId, string licenseFeatureName);
    }
}
