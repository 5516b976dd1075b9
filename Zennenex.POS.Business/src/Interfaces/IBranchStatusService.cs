/*
 * Contract with a single call, taking no arguments, that refreshes branch statuses.
 */
using Zennenex.POS.Model;

namespace Zennenex.POS.Business.Interfaces
{
    public interface IBranchStatusService
    {
        void RefreshStatuses();
    }
}
