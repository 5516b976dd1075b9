/*
 * Holds ware categories and descriptions as two lists, both created empty so callers can fill them
 * without null checks.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public class FullMenu
    {
        public FullMenu()
        {
            WareCategories = new List<WareCategory>();
            Descriptions = new List<Description>();
        }

        public List<WareCategory> WareCategories { get; set; }
        public List<Description> Descriptions { get; set; }
    }
}
