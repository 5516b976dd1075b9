/*
 * Takes a facture id and reports its sync update as a bool.
 */
namespace Garnono.Core.Interfaces
{
    public interface IFactureSetSyncRepository
    {
        bool SetSyncFacture(int id);
    }
}
