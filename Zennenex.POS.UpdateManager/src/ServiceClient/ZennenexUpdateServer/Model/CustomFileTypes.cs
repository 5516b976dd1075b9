/*
 * Kinds of custom file, numbered from 0 in the order listed.
 */
namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model
{
    public enum CustomFileTypes
    {
        CustomInvoice0,
        CustomInvoice1,
        CustomInvoice2,
        CustomOrder,
        CustomReservation
    }
}
