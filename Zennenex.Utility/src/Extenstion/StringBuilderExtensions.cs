/*
 * Adds StringBuilder helpers: trimming trailing whitespace in place, and substring search.
 */
using System;
using System.Linq;
using System.Text;

namespace Zennenex.Utility.Extenstion
{
    public static class StringBuilderExtensions
    {
        public static StringBuilder TrimEnd(this StringBuilder sb)
        {
            if (sb == null || sb.Length == 0) return sb;

            // Scans back to the last non-whitespace character; for "ab  ", i stops at 1 and Length
            // becomes 2, while an all-whitespace builder ends at -1 and is emptied.
            int i = sb.Length - 1;
            for (; i >= 0; i--)
                if (!char.IsWhiteSpace(sb[i]))
                    break;

            if (i < sb.Length - 1)
                sb.Length = i + 1;

            return sb;
        }

        public static bool Contains(this StringBuilder sb, string value) => sb.ToString().Contains(value);

    }
}
