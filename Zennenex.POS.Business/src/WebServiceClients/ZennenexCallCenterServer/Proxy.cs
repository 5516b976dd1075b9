using System;
using System.ServiceModel;
using Zennenex.POS.Business.Setting;

namespace Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterServer
{
    /// <summary>
    /// The call-center server's service at Settings.CallCenterServerAddress
    /// (http://{CallCenterServerAddress}:9000/CallCenter/Server/ZennenexPosCallCenterServerService); one client a call.
    /// </summary>
    public class Proxy
    {
        public const string AddressTemplate = "http://{0}:9000/CallCenter/Server/ZennenexPosCallCenterServerService";

        private static T Call<T>(Func<IZennenexPosCallCenterServerService, T> call)
        {
            string address = string.Format(AddressTemplate, Settings.CallCenterServerAddress);
            ZennenexPosCallCenterServerServiceClient client = new ZennenexPosCallCenterServerServiceClient(new BasicHttpBinding(), new EndpointAddress(address));
            try
            {
                return call(client.Service);
            }
            finally
            {
                // Abort runs even after success; a fault from the service still reaches the
                // caller.
                client.Abort();
            }
        }

        /// <summary>
        /// Each lookup is a separate request with its own client; results are not cached here.
        /// </summary>
        public Member GetMember(int id) { return Call(s => s.GetMember(id)); }
        public Region GetRegion(int id) { return Call(s => s.GetRegion(id)); }
        public MemberIntroductionMethod GetMemberIntroductionMethod(int id) { return Call(s => s.GetMemberIntroductionMethod(id)); }
        public MemberKind GetMemberKind(int id) { return Call(s => s.GetMemberKind(id)); }
        public Ware GetWare(int id) { return Call(s => s.GetWare(id)); }
        public WareCategory GetWareCategory(int id) { return Call(s => s.GetWareCategory(id)); }
        public Description GetDescription(int id) { return Call(s => s.GetDescription(id)); }

        /// <summary>
        /// Here branchId travels as data to the server, unlike the client proxy where it picks the
        /// address. The true result only fits Call&lt;T&gt;.
        /// </summary>
        public void AddFactureAccepted(int branchId, int factureId) { Call(s => { s.AddFactureAccepted(branchId, factureId); return true; }); }
        public void AddFactureRejected(int branchId, int factureId, int reasonId, string descriptions) { Call(s => { s.AddFactureRejected(branchId, factureId, reasonId, descriptions); return true; }); }
        public void EditFactureAccepted(int branchId, int factureId) { Call(s => { s.EditFactureAccepted(branchId, factureId); return true; }); }
        public void EditFactureRejected(int branchId, int factureId, int reasonId, string descriptions) { Call(s => { s.EditFactureRejected(branchId, factureId, reasonId, descriptions); return true; }); }
        public void DeleteFactureAccepted(int branchId, int factureId) { Call(s => { s.DeleteFactureAccepted(branchId, factureId); return true; }); }
        public void FactureDelivered(int branchId, int factureId) { Call(s => { s.FactureDelivered(branchId, factureId); return true; }); }
        public void FacturePaidOff(int branchId, int factureId) { Call(s => { s.FacturePaidOff(branchId, factureId); return true; }); }
    }
}
