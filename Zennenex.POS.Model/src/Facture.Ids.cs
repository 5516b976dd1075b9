namespace Zennenex.POS.Model
{
    /// <summary>
    /// The ids Zennenex.POS.Business's call-center client gives the invoices it makes: service kind 2 (restaurant service, as its
    /// temporary invoices say) and source type 3 (the call center, as Zennenex.POS.CallCenter.Business's saver writes it).
    /// </summary>
    public partial class Facture
    {
        public enum ServiceKinds
        {
            Restaurant = 2
        }

        public enum FactureSourceTypeIds
        {
            CallCenter = 3
        }
    }
}
