using Ozeki.Network.Nat;
using Ozeki.VoIP;
using Ozeki.VoIP.SDK;
using Zennenex.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;


namespace Zennenex.Voip.Business
{
    public class Softphone
    {
        #region NAT Configuration Comments

        // Configure NAT traversal method to "None" if:
        // => You have a public ip address

        // Configure NAT traversal method to "STUN" if:
        // => You are behind a router. Your router provides firewall NAT method.

        // Configure NAT traversal method to SIP_ALG Transparent if:
        // => You have SIP ALG on your router.
        // => SIP_ALG device is dividing session and sip packets.
        // => Your have session loss after ringing time.

        #endregion

        #region Private Members

        private ISoftPhone _softphone;
        private Dictionary<string, IPhoneLine> _phoneLines;

        #endregion

        #region Events

        public event EventHandler<VoIPEventArgs<IPhoneCall>> IncomingCall;

        #endregion

        #region Constructors
        
        // Only local IP Adress is needed to create softphone instance
        public Softphone ()
        {
            // Additional optional paramerters: STUN Server IP and Port, specific media interface name
            _softphone = SoftPhoneFactory.CreateSoftPhone(NetworkUtility.LocalIPAddress(), 5000, 10000, 9090, null);
            // No NAT traversal is used, so the empty strings leave the STUN-related settings
            // unset.
            _softphone.ChangeNATSettings(NATTraversalMethodType.None, "", "", "");
            _softphone.IncommingCall += softphone_IncommingCall;

            _phoneLines = new Dictionary<string, IPhoneLine>();
        }

        #endregion
        
        #region Public Methods

        public bool IsRegistered (string username)
        {
            // The key is the account user name, one phone line per user; a null name makes
            // Contains throw.
            return _phoneLines.Keys.Contains(username);
        }

        // ISoftphone handles phoneline objects, which is the lowest level wrapper around SIP accounts
        public void Register(SIPAccount account)
        {
            if (IsRegistered (account.UserName))
            {
                Unregister(account);
                // Blocks the calling thread for one second after unregistering, before the new
                // line is created and registered.
                Thread.Sleep(1000);
            }

            IPhoneLine phoneLine = _softphone.CreatePhoneLine(account, Ozeki.Network.TransportType.UDP);
            _softphone.RegisterPhoneLine(phoneLine, null);

            // Add throws on a duplicate key, so the re-registration branch above must remove the
            // old entry first.
            _phoneLines.Add(account.UserName, phoneLine);
        }

        public void Unregister (SIPAccount account)
        {
            // The stored line is reused when present, else a new one is built from the account; the
            // map entry is dropped before the unregister request is sent.
            IPhoneLine phoneLine;
            if (!_phoneLines.TryGetValue(account.UserName, out phoneLine))
                phoneLine = _softphone.CreatePhoneLine(account, Ozeki.Network.TransportType.UDP);
            _phoneLines.Remove(account.UserName);
            _softphone.UnregisterPhoneLine(phoneLine, null);
        }

        #endregion

        #region Private Methods

        private void DispatchAsync(Action action)
        {
            ThreadPool.QueueUserWorkItem((o) => { action(); });
        }

        #endregion

        #region ISoftphone Event Handlers

        private void softphone_IncommingCall(object sender, VoIPEventArgs<IPhoneCall> e)
        {
            // The listener runs on a thread-pool thread, so handlers must not assume the SDK's
            // thread and must marshal any UI work themselves.
            DispatchAsync(() => { onIncomingCall(e); });
        }
        
        #endregion

        #region Private Event Methods

        private void onIncomingCall (VoIPEventArgs<IPhoneCall> e)
        {
            // A listener removed on another thread between the check and the call can make this
            // raise NullReferenceException.
            if (IncomingCall != null)
            {
                IncomingCall(this, e);
            }
        }

        #endregion
    }
}
