namespace Zennenex.LicenseManager.Client.WebServiceClients.ZennenexLicenseServer
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Client side of the licence server's Response (Zennenex.LicenseManager.Server.Model.Response).
    /// </summary>
    [DataContract(Name = "Response", Namespace = "http://schemas.datacontract.org/2004/07/Zennenex.LicenseManager.Server.Model")]
    public class Response
    {
        [DataMember]
        public bool HasError { get; set; }

        [DataMember]
        public Status Status { get; set; }

        [DataMember]
        public string Value { get; set; }
    }

    /// <summary>
    /// Client side of the licence server's Status (Zennenex.LicenseManager.Server.Model.Status).
    /// </summary>
    [DataContract(Name = "Status", Namespace = "http://schemas.datacontract.org/2004/07/Zennenex.LicenseManager.Server.Model")]
    public class Status
    {
        [DataMember]
        public int StatusCode { get; set; }

        [DataMember]
        public string StatusText { get; set; }
    }
}
