using System.Security;

namespace Zennenex.POS.Security.Business.Shared
{
    /// <summary>
    /// Turns a password into a SecureString for the encryption service; null reads as empty.
    /// </summary>
    public static class SecureStringExtensions
    {
        public static SecureString ConvertToSecureString(this string value)
        {
            var secure = new SecureString();
            foreach (char c in value ?? "")
                secure.AppendChar(c);
            secure.MakeReadOnly();
            return secure;
        }
    }
}
