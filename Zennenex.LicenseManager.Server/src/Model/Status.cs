namespace Zennenex.LicenseManager.Server.Model
{
    /// <summary>
    /// Represents status (code and text)
    /// </summary>
    public class Status
    {
        /// <summary>
        /// Code number
        /// </summary>
        public int StatusCode { get; set; }

        /// <summary>
        /// Additional code text
        /// </summary>
        public string StatusText { get; set; }

        /// <summary>
        /// Serializers that build the object before setting properties need this parameterless
        /// constructor; keep it public.
        /// </summary>
        public Status() { }

        public Status(int statusCode, string statusText)
        {
            StatusCode = statusCode;
            StatusText = statusText;
        }
    }
}
