/*
 * JSON model of a logged-in user.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class User
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("username")]
        public string UserName { get; set; }

        [JsonProperty("firstname")]
        public string FirstName { get; set; }

        [JsonProperty("lastname")]
        public string LastName { get; set; }

        /// <summary>
        /// Has no JsonProperty, so the JSON mapping binds it by its own name. It stays null unless
        /// set that way or assigned in code.
        /// </summary>
        public string FullName { get; set; }
    }
}
