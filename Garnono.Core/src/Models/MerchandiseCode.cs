/*
 * Holds a hierarchical code as an array of string segments, one per level, whose joined text is
 * its string form. Segments are read and written by level, and missing levels read as "0".
 * Increment advances the last segment in place, keeping its zero-padded width, and carries into
 * the level above when it overflows. Parent and AddNextLevel build new codes one level shorter or
 * longer, and equality compares the joined text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.Utility;

namespace Garnono.Core.Models
{
    public struct MerchandiseCode
    {
        /// <summary>
        /// Null only for a default-constructed value; Length and IsNull allow for that.
        /// </summary>
        private string[] _values;

        /// <summary>
        /// A null array argument gives the single-level code "9".
        /// </summary>
        public MerchandiseCode(params string[] values) => _values = values ?? new[] {"9"};

        public string this[int index]
        {
            // An index past the end, such as 3 on a two-level code, returns "0" instead of
            // throwing.
            get => _values.Length <= index ? "0" : _values[index];

            set
            {
                // Pads with null entries up to the index, so setting index 3 on ["01","02"] yields
                // ["01","02",null,value].
                if (_values.Length <= index) _values = _values.Concat(new string[index + 1 - _values.Length]).ToArray();

                _values.SetValue(value, index);
            }
        }

        /// <summary>
        /// Copies every level except the last into a new code and leaves this one unchanged.
        /// </summary>
        public MerchandiseCode Parent => new MerchandiseCode(
            _values.Take(Length - 1)
                   .ToArray());

        public int Length => _values?.Length ?? 0;

        public bool IsNull => _values is null;

        public override string ToString() => _values.Aggregate((a, b) => a + b);

        public bool Increment()
        {
            string str = _values.Last();
            // Parsing expects the last segment to be a decimal number.
            var num = Convert.ToInt32(str) + 1;

            // When the incremented number needs more digits than the segment, carry into the level
            // above. For example, ["04","99"] becomes ["05","01"]: the parent goes up by one and
            // the last level restarts at 1. The method then returns false. A code with a single
            // level has none above it, so that level grows wider instead: ["99"] becomes ["100"].
            if (num.ToString().Length > str.Length && _values.Length > 1)
            {
                string str1 = _values[_values.Length - 2],
                       str2;
                int x = Convert.ToInt32(str1) + 1;
                // A format string of zeros as wide as str1 keeps the parent's width, so "04"
                // becomes "05". If the parent overflows too, "99" becomes "100" with no further
                // carry.
                str2 = x.ToString(new string(
                                          Enumerable
                                             .Range(0,
                                                    str1
                                                       .Length)
                                             .Select(i => '0')
                                             .ToArray()));
                _values[_values.Length - 2] = str2;
                x = 1;
                str2 = x.ToString(new string(
                                          Enumerable
                                             .Range(0,
                                                    str
                                                       .Length)
                                             .Select(i => '0')
                                             .ToArray()));
                _values[_values.Length - 1] = str2;
                return false;
            }

            // The last segment keeps its width, so "007" becomes "008".
            string p = num.ToString(new string(
                                     Enumerable
                                        .Range(0,
                                               str
                                                  .Length)
                                        .Select(i => '0')
                                        .ToArray()));
            // Writes into the existing array, so every copy of this struct that shares it sees the
            // change.
            _values[_values.Length - 1] = p;
            return true;
        }

        public MerchandiseCode AddNextLevel(string code)
        {
            // The source array is copied into a longer one, so the new code does not share it.
            string[] newValues = new string[_values.Length + 1];
            _values.CopyTo(newValues, 0);
            newValues[newValues.Length - 1] = code;
            return new MerchandiseCode(newValues);
        }

        /// <summary>
        /// Codes whose segments join to the same text are equal even when split differently, such
        /// as ["1","23"] and ["12","3"].
        /// </summary>
        public static bool operator ==(MerchandiseCode lhs, MerchandiseCode rhs) =>
            lhs.ToString() == rhs.ToString();

        public static bool operator !=(MerchandiseCode lhs, MerchandiseCode rhs) => !(lhs == rhs);
    }
}
