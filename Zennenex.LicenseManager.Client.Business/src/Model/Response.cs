namespace Zennenex.LicenseManager.Client.Model
{
    /// <summary>
    /// Answer of the licence client: HasError when the licence server refused or could not be
    /// reached, otherwise Value holds the answer
    /// </summary>
    public class Response
    {
        public bool HasError { get; set; }

        public string Value { get; set; }

        public int StatusCode { get; set; }

        public string StatusText { get; set; }
    }
}
