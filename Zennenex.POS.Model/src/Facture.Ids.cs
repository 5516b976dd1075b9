namespace Zennenex.POS.Model
{
    /// <summary>
    /// The ids 060's call-center client gives the invoices it makes: service kind 2 (restaurant service, as its
    /// temporary invoices say) and source type 3 (the call center, as 063's saver writes it).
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
