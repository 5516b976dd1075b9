namespace Zennenex.POS.Model.CallCenter
{
    /// <summary>
    /// Sales ids the call-center client gives the invoices it makes. HangMarkazi is the 3 the saver
    /// gives temp invoices; Tel is a delivery order; the FACTURE_OUTPUT ids are assumed.
    /// </summary>
    public enum SourceTypes
    {
        HangMarkazi = 3
    }

    public enum ServiceKinds
    {
        Tel = Sales.Enums.ServiceType.Delivery
    }

    public enum FactureOutputs
    {
        NotPrint = 0
    }

    public enum FactureOutputTypes
    {
        WebSites = 0
    }
}
