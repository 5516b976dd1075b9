/*
 * Asks the license client whether a device may use a named feature. It throws when the check
 * cannot be made or when the answer is negative; returning normally means the device is allowed.
 */
using System;
using Zennenex.LicenseManager.Client.Business;
using Zennenex.LicenseManager.Client.Model;

namespace Zennenex.POS.NewBusiness.LockBusiness
{
    public class LockService : ILockService
    {
        public void CheckLicense(string deviceId, string licenseFeatureName)
        {
            var resp = LicenseController.Instance.IsClientValidForFeature(licenseFeatureName, deviceId);
                        
            if (resp.HasError)
            {
                throw new Exception("امکان برقراری ارتباط با سرور قفل وجود ندارد." + Environment.NewLine + "لطفا مجددا تلاش کنید.");
            }

            // Value is parsed as text, so anything other than true or false makes bool.Parse throw
            // a FormatException.
            if (bool.Parse(resp.Value) == false)
            {
                throw new Exception("دستگاه شما مجاز به استفاده از نرم افزار نیست.");
            }
        }
    }
}
