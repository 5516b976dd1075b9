using System;
using System.Linq;

namespace Garnono.Common.Models
{
    /// <summary>
    /// Hierarchical code stored as one string segment per level; the full code is the segments
    /// joined.
    /// </summary>
    public struct MerchandiseCode
    {
        public MerchandiseCode(params string[] values)
        {
            // A null array becomes the single segment "9"; a default struct instead has null
            // _values, which IsNull reports.
            if (values == null)
                _values = new string[] { "9" };
            else
                _values = values;
        }

        public string this[int index]
        {
            get
            {
                // Reading past the last level gives "0" rather than throwing.
                if (_values.Length <= index)
                    return "0";
                else
                    return _values[index];
            }
            set
            {
                _values.SetValue(value, index);
            }
        }

        public MerchandiseCode Parent
        {
            get
            {
                // Drops the last segment; for a one-segment code the parent has zero segments.
                var Pvalues = _values.Take(Length - 1).ToArray();
                return new MerchandiseCode(Pvalues);
            }
        }

        public int Length
        {
            get
            {
                if (_values != null)
                    return _values.Length;
                else
                    return 0;
            }
        }

        public bool IsNull
        {
            get
            {
                return _values == null;
            }
        }

        private string[] _values;

        public override string ToString()
        {
            // Concatenates the segments, e.g. "01","003" gives "01003"; throws when there are no
            // segments.
            return _values.Aggregate((a, b) => a + b);
        }

        /// <summary>
        /// incrementing last value of _values
        /// </summary>
        public bool Increment()
        {
            // Adds one to the last segment while keeping its width: "007" becomes "008".
            var lastVal = _values.Last();
            var lParcel = Convert.ToInt32(lastVal) + 1/*inc*/;
            // When the width would grow ("99" to "100"), the second-to-last segment is incremented
            // instead and the last reset to its width's 1; a single segment has none above it, so
            // it grows wider instead ("99" to "100").
            if (lParcel.ToString().Length > lastVal.Length && _values.Length > 1)
            {
                // reached to end (for example!). go to upside! return false.

                /*increment last second number*/
                var last2ndVal = _values[_values.Length - 2];
                var last2ndParcel = Convert.ToInt32(last2ndVal) + 1/*inc*/;
                // Pads to the old width, e.g. "04" becomes "05"; it may still grow wider if that
                // segment was all nines.
                var last2ndString = last2ndParcel.ToString(new string(Enumerable.Range(0, last2ndVal.Length).Select(x => '0').ToArray()));
                _values[_values.Length - 2] = last2ndString;

                /*reset last number*/
                var lastString = 1.ToString(new string(Enumerable.Range(0, lastVal.Length).Select(x => '0').ToArray()));
                _values[_values.Length - 1] = lastString;

                return false;
            }

            var paddedInc = lParcel.ToString(new string(Enumerable.Range(0, lastVal.Length).Select(x => '0').ToArray()));
            _values[_values.Length - 1] = paddedInc;
            return true; // ok.
        }
    }
}
