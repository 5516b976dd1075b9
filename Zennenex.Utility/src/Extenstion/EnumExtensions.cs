using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Zennenex.Utility.Extenstion
{
    /// <summary>
    /// Gives an enum value the name its [Display] attribute holds, for showing it to the user.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// A value without a [Display] name shows as its own name.
        /// </summary>
        public static string GetDisplayName(this Enum value)
        {
            var display = value.GetType().GetField(value.ToString())?
                .GetCustomAttributes(typeof(DisplayAttribute), false).Cast<DisplayAttribute>().FirstOrDefault();
            return display?.GetName() ?? value.ToString();
        }
    }
}
