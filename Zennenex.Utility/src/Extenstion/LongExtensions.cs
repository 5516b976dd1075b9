namespace Zennenex.Utility.Extenstion
{
    /// <summary>
    /// Same digit walk as the int version: 1234567 becomes "1,234,567", and a comma is never placed
    /// directly after the minus sign.
    /// </summary>
    public static class LongExtensions
    {
        /// <summary>
        /// converts the number to a comma delimited string
        /// 
        /// 123456 => 123,456
        /// 1234   => 1,234
        /// </summary>
        /// <param name="input">the number to convert o a comma delimited string</param>
        /// <returns>A string with the number, but with a comma for every 1000.</returns>
        /// 
        public static string ToCommaDelimited(this long input)
        {
            string s = input.ToString();
            int length = s.Length;
            string builder = "";
            if (length == 0)
            {
                builder = "0";
            }
            int count = 0;
            for (int i = length; i > 0; i--)
            {
                if (count == 3 && s[i - 1] != '-')
                {
                    builder = "," + builder;
                    count = 0;
                }
                builder = s.Substring(i - 1, 1) + builder;
                count++;
            }
            return builder;
        }
    }
}
