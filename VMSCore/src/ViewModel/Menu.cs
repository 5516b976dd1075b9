/*
 * Groups a vendor type string with its list of VendorCategory menus from the menus key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class Menu
    {
        [JsonProperty("vendorType")] public string VendorType { get; set; }
        [JsonProperty("menus")] public List<VendorCategory> VendorMenus { get; set; }
    }
}
