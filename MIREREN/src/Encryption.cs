using System.Security.Cryptography;

namespace MIREREN;

/// <summary>
/// Single-block DES used by clsMessage.generateMAC.
/// </summary>
public static class Encryption
{
    /// <summary>
    /// Encrypts the first 8 bytes of input with key (DES, ECB, no padding) into output.
    /// </summary>
    public static void stdDES(byte[] output, byte[] input, byte[] key)
    {
        using var des = DES.Create();
        des.Mode = CipherMode.ECB;
        des.Padding = PaddingMode.None;
        using var enc = des.CreateEncryptor(key, null);
        enc.TransformBlock(input, 0, 8, output, 0);
    }
}
