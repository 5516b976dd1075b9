namespace Zennenex.Utility.Extenstion
{
    /// <summary>
    /// Formats digits from the right, inserting a comma after every three so that a leading minus
    /// sign is never separated by a comma.
    /// </summary>
    public static class IntegerExtensions
    {
        /// <summary>
        /// converts the number to a comma delimited string
        /// 
        /// 123456 => 123,456
        /// 1234   => 1,234
        /// </summary>
        /// <param name="input">the number to convert o a comma delimited string</param>
        /// <returns>A string with the number, but with a comma for every 1000.</returns>
        public static string ToCommaDelimited(this int input)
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
                // The minus check keeps "-123456" as "-123,456" rather than "-,123,456".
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
