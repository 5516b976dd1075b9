/*
 * JSON pairing of a vendor with the type string of the logged-in user.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class VendorUser
    {
        [JsonProperty("vendor")]
        public Vendor Vendor { get; set; }

        [JsonProperty("userType")]
        public string UserType { get; set; }
    }
}
