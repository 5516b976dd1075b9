/*
 * Checks that a string is made up of digits only; CountOfBuyingInPeriodFiltering uses it to screen
 * period values.
 */
using System;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Business
{
   public static class Utility
    {
        /// <summary>
        /// Stops at the first non-digit. An empty string returns true, and a null one throws when
        /// iterated. char.IsDigit accepts any Unicode decimal digit, not only 0 to 9.
        /// </summary>
        public static bool CheckIsDigit(string value)
        {
            bool result = true;
            foreach (char c in value)
            {
                if (! char.IsDigit(c))
                {
                    result = false;
                    break;
                }
            }

            return result;
        }
    }
}
