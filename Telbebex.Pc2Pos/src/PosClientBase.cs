/*
 * COM-visible facade over two transports, a serial PosClient and a network PosClientLAN, both
 * created up front and kept side by side. An Init overload selects the medium, stores language and
 * connection settings, and pushes them into the clients. WaitForPos and SendAmount then forward to
 * the client for the selected medium and return false when neither RS232 nor LAN is selected.
 * Handlers attached to this object's events reach the clients only when WaitForPos runs, so they
 * should be attached before it is called.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Telbebex.Pc2Pos.Infrastructure;
using System.Net;

namespace Telbebex.Pc2Pos
{
    [ComSourceInterfaces(typeof(IPosClientEventBase), typeof(IPosClientBase))]
    [Guid("1E250775-61A1-40B1-A57B-C7BBAA25F187")]
    [ComVisibleAttribute(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("TELBEBEXPosClientBase")]
    public class PosClientBase : IPosClientBase, IDisposable
    {


        #region Fields

        private PosClient _PosClientRS232;
        private PosClientLAN _PosClientLAN;

        /// <summary>
        /// The delegates last passed on to both clients, held so that PosClientInitialize can
        /// detach exactly these before passing on new ones.
        /// </summary>
        private CardSwipedDelegate _attachedCardSwiped;
        private ErrorReceivedDelegate _attachedErrorReceived;
        private PosResultReceivedDelegate _attachedPosResultReceived;

        private AccountType _accountType;
        private AccountType _AccountType
        {
            get { return _accountType; }
            set { _accountType = value; }
        }

        private MediaType _mediaType;
        private MediaType _MediaType
        {
            get { return _mediaType; }
            set { _mediaType = value; }
        }

        private string _comPort;
        private string COMPort
        {
            get { return _comPort; }
            set
            {
                // Non-empty names go to the serial client at once. A null or empty name is stored
                // here but not forwarded, so the client keeps its previous port.
                if (_PosClientRS232 != null && !string.IsNullOrEmpty(value))
                    _PosClientRS232.PortName = value;
                _comPort = value;
            }
        }

        private string _iP;
        private string IP
        {
            get { return _iP; }
            set
            {
                // Forwarded to the LAN client even when null or empty.
                if (_PosClientLAN != null)
                    _PosClientLAN.ServerIPAddress = value;
                _iP = value;
            }
        }

        private ClientLanguage _language;
        private ClientLanguage Language
        {
            get { return _language; }
            set
            {
                // The language goes to both clients, whichever medium is selected.
                if (_PosClientRS232 != null)
                    _PosClientRS232.Language = value;
                if (_PosClientLAN != null)
                    _PosClientLAN.Language = value;
                _language = value;
            }
        }

        private int _listenPort;
        private int ListenPort
        {
            get { return _listenPort; }
            set
            {
                // Only the LAN client takes a listen port.
                if (_PosClientLAN != null)
                    _PosClientLAN.ListenPort = value;
                _listenPort = value;
            }
        }


        #endregion

        #region Events

        public event CardSwipedDelegate CardSwiped;
        public event ErrorReceivedDelegate ErrorReceived;
        public event PosResultReceivedDelegate PosResultReceived;

        #endregion

        #region Constructors

        public PosClientBase()
        {
            InitPosClientBase();
        }

        /// <summary>
        /// Creates each client only if it is missing, so the Init calls can run this again without
        /// replacing the clients or their attached handlers.
        /// </summary>
        private void InitPosClientBase()
        {
            if (_PosClientRS232 == null)
            {
                _PosClientRS232 = new PosClient();
            }
            if (_PosClientLAN == null)
            {
                // Builds the LAN client with 1197 and the first address that Dns.Resolve returns
                // for this host. A DNS failure escapes the constructor, while the Init overloads
                // would catch it. The LAN Init overload later sets ListenPort and ServerIPAddress
                // through the setters.
                IPHostEntry localhostEntry = Dns.Resolve(Dns.GetHostName());
                _PosClientLAN = new PosClientLAN(1197, localhostEntry.AddressList[0].ToString());
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Selects serial mode. The clients must exist before the Language and COMPort setters push
        /// into them, which InitPosClientBase ensures. Any exception returns false and keeps the
        /// settings assigned before it.
        /// </summary>
        public bool Init(AccountType _AccountType, ClientLanguage Language, string COMPort)
        {
            try
            {
                InitPosClientBase();
                this._AccountType = _AccountType;
                _MediaType = MediaType.RS232;
                this.Language = Language;
                this.COMPort = COMPort;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Selects LAN mode in the same order as the serial overload; the ListenPort and IP setters
        /// push into the LAN client, and any exception returns false.
        /// </summary>
        public bool Init(AccountType _AccountType, ClientLanguage Language, int ListenPort, string IP)
        {
            try
            {
                InitPosClientBase();
                this._AccountType = _AccountType;
                _MediaType = MediaType.LAN;
                this.Language = Language;
                this.ListenPort = ListenPort;
                this.IP = IP;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Wait for a request process from the POSs.
        /// </summary>
        /// <returns>true if request process was successful.</returns>
        public bool WaitForPos()
        {
            // Passes on the handlers currently attached on every call, replacing the ones passed
            // on before.
            PosClientInitialize();
            // The medium chosen by the last Init decides which client waits; the other client
            // keeps its handlers but is not called.
            if (_MediaType == MediaType.RS232)
                return _PosClientRS232.WaitForPos();
            else if (_MediaType == MediaType.LAN)
                return _PosClientLAN.WaitForPos();
            return false;
        }



        /// <summary>
        /// send amount to POS
        /// </summary>
        public bool SendAmount(List<string> amount, string authorizationId)
        {
            // Handlers are not passed on here, so events raised during a send reach only those
            // attached when WaitForPos last ran.
            if (_MediaType == MediaType.RS232)
                return _PosClientRS232.SendAmount(amount, authorizationId);
            else if (_MediaType == MediaType.LAN)
                return _PosClientLAN.SendAmount(amount, authorizationId);
            return false;
        }

        public void Dispose()
        {
            // Only the serial client is disposed, and only when the serial medium is selected.
            if (_MediaType == MediaType.RS232)
                _PosClientRS232.Dispose();
        }

        /// <summary>
        /// Replaces the handlers passed on before with those currently attached to this object's
        /// events; handlers added later are not passed on until this runs again.
        /// </summary>
        private bool PosClientInitialize()
        {
            // Detaches the delegates passed on last time before attaching new ones, so repeated
            // WaitForPos calls don't subscribe the same handler twice. On the first call the
            // stored delegates are null.
            _PosClientRS232.CardSwiped -= _attachedCardSwiped;
            _PosClientRS232.ErrorReceived -= _attachedErrorReceived;
            _PosClientRS232.PosResultReceived -= _attachedPosResultReceived;

            _PosClientLAN.CardSwiped -= _attachedCardSwiped;
            _PosClientLAN.ErrorReceived -= _attachedErrorReceived;
            _PosClientLAN.PosResultReceived -= _attachedPosResultReceived;

            // Snapshots the current invocation lists. The clients call these delegates directly,
            // so later changes to this object's events don't reach them until this runs again.
            _attachedCardSwiped = CardSwiped;
            _attachedErrorReceived = ErrorReceived;
            _attachedPosResultReceived = PosResultReceived;

            _PosClientRS232.CardSwiped += _attachedCardSwiped;
            _PosClientRS232.ErrorReceived += _attachedErrorReceived;
            _PosClientRS232.PosResultReceived += _attachedPosResultReceived;

            _PosClientLAN.CardSwiped += _attachedCardSwiped;
            _PosClientLAN.ErrorReceived += _attachedErrorReceived;
            _PosClientLAN.PosResultReceived += _attachedPosResultReceived;
            // Always returns true, and WaitForPos ignores the result.
            return true;
        }

        #endregion
    }
}
