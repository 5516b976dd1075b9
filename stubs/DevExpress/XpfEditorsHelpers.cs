// Stand-in for DevExpress.Xpf.Editors.Helpers (not served): the value-to-date conversion the
// console's cashier report uses.
using System;

namespace DevExpress.Xpf.Editors.Helpers
{
    public static class ObjectToDateTimeConverter
    {
        // A date stays as it is; anything Convert can't read as a date gives DateTime.MinValue.
        public static DateTime TryConvertToDateTime(object value)
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }
    }
}
