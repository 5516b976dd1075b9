/*
 * Contract for adding, updating and reading CallCenterFactureLog entries. Add and Update return an
 * entry rather than void, and reads return either the full list or one entry by id.
 */
using Zennenex.POS.Model;
using System.Collections.Generic;

namespace Zennenex.POS.Business.Interfaces
{
    public interface ICallCenterFactureLogService
    {
        CallCenterFactureLog Add(CallCenterFactureLog log);
        CallCenterFactureLog Update(CallCenterFactureLog log);
        List<CallCenterFactureLog> GetAll();
        CallCenterFactureLog Get(int id);
    }
}
