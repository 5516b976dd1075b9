namespace Zennenex.LicenseManager.Server.Model
{
    /// <summary>
    /// Represents response from service
    /// </summary>
    public class Response
    {
        /// <summary>
        /// Specifies if there is an error in the used keys and variables or not
        /// </summary>
        public bool HasError { get; set; }

        /// <summary>
        /// Response values
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Response status (code and text)
        /// </summary>
        public Status Status { get; set; }
    }
}
