/*
 * Formats a double with culture-dependent group separators and up to eight decimals with no
 * trailing zeros, e.g. 1234.5 gives "1,234.5".
 */
namespace Zennenex.Utility.Extenstion
{
    public static class DoubleExtensions
    {
        public static string ToCommaDelimited(this double input)
        {
            return input.ToString("#,##0.########");
        }
    }
}
