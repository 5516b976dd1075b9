/*
 * Marks a facture as synced by running the SetFactureSync stored procedure with the facture Id.
 */
using Garnono.Core.Interfaces;
using Garnono.DataTier.DataService.ExcetuteProcedure;
using System;
using System.Collections.Generic;


namespace Garnono.DataTier.DataService.Zennenex
{
    public class SetSyncFactureRepository : IFactureSetSyncRepository
    {
        private ExceuteProcedure prodecureHandler;
        public SetSyncFactureRepository()
        {
            prodecureHandler = new ExceuteProcedure();
        }
        public bool SetSyncFacture(int id)
        {
            var param = new Dictionary<string, object>();
            param.Add(key: "@factureId", value: id);
            var result = prodecureHandler.ExecuteNonQuery("SetFactureSync", param);
            // Item1 signals success and Item2 carries the message. On failure the message is
            // thrown as an Exception, so the method never returns false.
            if (result.Item1)

                return true;
            else
                throw new Exception(result.Item2);
        }
    }
}
