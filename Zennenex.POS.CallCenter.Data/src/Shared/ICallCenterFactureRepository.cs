/*
 * Declares facture data access beyond the generic repository: saving a facture with its
 * containers, deleting its containers, and looking up the latest facture ids.
 */
namespace Zennenex.POS.CallCenter.Data.Shared
{
    using Zennenex.Infrastructure.Data;
    using Zennenex.POS.Model.CallCenter;

    public interface ICallCenterFactureRepository : IEntityRepository<CallCenterFacture>
    {
        CallCenterFacture EditWithContainers(CallCenterFacture entity);

        int GetLastFactureId();

        void DeleteFactureContainers(int callCenterFactureId);

        int GetMemberLastFactureId(int memberId);
    }
}
