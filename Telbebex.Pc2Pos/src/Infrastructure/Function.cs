/*
 * Converts hexadecimal text: HexStrToByte turns each pair of characters into one byte, and
 * HexToDec parses a whole hex string as a 32-bit integer.
 */
using System;
using System.Globalization;

namespace Telbebex.Pc2Pos.Infrastructure
{
    public class Function
    {
        public static byte[] HexStrToByte(string strHexVal)
        {

            string strTemp = "";
            // An odd-length input drops its last character, so "ABC" yields the single byte 0xAB.
            byte[] MyByte = new byte[strHexVal.Length / 2];
            for (int i = 0; i < MyByte.Length; i++)
            {
                strTemp = strHexVal.Substring((i * 2), 2);
                MyByte[i] = byte.Parse(strTemp, NumberStyles.AllowHexSpecifier);
            }
            return MyByte;
        }
        public static int HexToDec(string hexval) {
        return Convert.ToInt32(hexval,16);
        }
    }
    
}
