/*
 * Holds one lazily created softphone as a singleton and registers SIP accounts on it. Each
 * incoming call is written to the database under a line number taken from the account's display
 * name. RegisterAccount must run before the softphone exists, so IsRegistered reports false until
 * then.
 */
using Ozeki.Network;
using Ozeki.VoIP;
using Zennenex.CallerId.Business.SqlServer;
using Zennenex.Voip.Business;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.CallerId.Business.DeviceManagers
{
    public class VoipDeviceController
    {
        /// <summary>
        /// Mirrors the accounts passed to the softphone, so UnregisterAll knows what to undo.
        /// </summary>
        private List<SIPAccount> _registeredAccounts;

        private static VoipDeviceController _instance;
        public static VoipDeviceController Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VoipDeviceController();
                }
                return _instance;
            }
        }

        public static SIPAccount GetAccount(string uid, string pwd, string ip, int port)
        {
            // The id is used for three name fields, including DisplayName, which the incoming-call
            // handler later parses as a line number. Transport is always TCP.
            return new SIPAccount(true, uid, uid, uid, pwd, ip, port, TransportType.Tcp);
        }

        private VoipDeviceController()
        {
            if (_registeredAccounts == null)
            {
                _registeredAccounts = new List<SIPAccount>();
            }
        }

        public bool IsRegistered(string username)
        {
            if (_softphone == null)
            {
                return false;
            }
            return _softphone.IsRegistered(username);
        }

        public void RegisterAccount(SIPAccount account)
        {
            initializeSoftphone();
            _registeredAccounts.Add(account);
            _softphone.Register(account);
        }

        public int UnregisterAll()
        {
            var res = _registeredAccounts.Count;
            // Iterates a copy so that removing from the list during the loop does not invalidate
            // the enumerator. The count is taken before removal. With no accounts, the null
            // softphone is never touched.
            var account = _registeredAccounts.ToArray();
            foreach (var item in account)
            {
                _registeredAccounts.Remove(item);
                _softphone.Unregister(item);
            }
            return res;
        }

        private Softphone _softphone;
        private void initializeSoftphone()
        {
            if (_softphone != null)
            {
                return;
            }
            _softphone = new Softphone();
            _softphone.IncomingCall += _softphone_IncomingCall;
        }

        private void _softphone_IncomingCall(object sender, VoIPEventArgs<IPhoneCall> e)
        {
            int callId = -1;
            int lineNumber;
            if (!int.TryParse(e.Item.PhoneLine.SIPAccount.DisplayName, out lineNumber))
                lineNumber = -1;
            CallOperationDataService.InsertNewIncomingPhoneCall(callId, lineNumber, PhoneNumberHelper.GetStandardPhoneNumber(e.Item.DialInfo));
        }
    }
}
