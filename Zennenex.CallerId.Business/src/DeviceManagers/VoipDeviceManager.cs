/*
 * Turns incoming SIP calls into caller ID ring events. RegisterAccount creates one shared
 * Softphone on first use and registers the given account on it. Each later call adds another
 * account to that same softphone, and incoming calls on any of them go through one handler.
 */
using Ozeki.VoIP;
using Zennenex.CallerId.Model;
using Zennenex.Voip.Business;

namespace Zennenex.CallerId.Business.DeviceManagers
{
    class VoipDeviceManager : BaseDeviceController
    {
        private static VoipDeviceManager _instance;
        public static VoipDeviceManager Instance
        {
            get { if (_instance == null) _instance = new VoipDeviceManager(); return _instance; }
        }

        private Softphone _softphone;

        private VoipDeviceManager()
            : base()
        { }

        #region Public Methods

        public void RegisterAccount(string username, string password, string serverAddress, int port)
        {
            initializeSoftphone();
            // The username fills three of the account's name fields.
            _softphone.Register(new SIPAccount(true, username, username, username, password, serverAddress, port));
        }

        #endregion Public Methods

        #region Private Methods

        private void initializeSoftphone()
        {
            if (_softphone != null) return;
            _softphone = new Softphone();
            _softphone.IncomingCall += _softphone_IncomingCall;
        }

        #endregion Private Methods

        #region Event Management

        private void _softphone_IncomingCall(object sender, VoIPEventArgs<IPhoneCall> e)
        {
            // The CallerIdInfo is built from the call's string form, the receiving account's
            // display name and the call's dial info.
            onRingStarted(new CallerIdEventArgs(new CallerIdInfo(e.Item.ToString(), e.Item.PhoneLine.SIPAccount.DisplayName, e.Item.DialInfo)));
        }

        #endregion Event Management

    }
}
