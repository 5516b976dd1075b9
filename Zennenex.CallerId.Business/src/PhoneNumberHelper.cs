using System.Text.RegularExpressions;

namespace Zennenex.CallerId.Business
{
    /// <summary>
    /// Brings a caller number to the form the call log keeps: digits only, without the local
    /// area code, by the same rule the first Danjeh controller applies to its frames.
    /// </summary>
    public static class PhoneNumberHelper
    {
        public static string GetStandardPhoneNumber(string phoneNumber)
        {
            string number = Regex.Replace(phoneNumber ?? "", @"\D", "");
            if (number.StartsWith("021"))
                number = number.Remove(0, 3);
            if (number.StartsWith("21") & number.Length > 8)
                number = number.Remove(0, 2);
            return number;
        }
    }
}
