// Stand-in for the Ozeki VoIP SDK (Ozeki.VoIP, Ozeki.VoIP.SDK): a softphone that keeps its phone lines and
// their registration state; no SIP stack, so no call ever comes in.
using System;
using System.Collections.Generic;
using Ozeki.Network;
using Ozeki.Network.Nat;

namespace Ozeki.VoIP
{
    public class SIPAccount
    {
        public bool RegistrationRequired { get; private set; }
        public string DisplayName { get; private set; }
        public string UserName { get; private set; }
        public string RegisterName { get; private set; }
        public string RegisterPassword { get; private set; }
        public string DomainServerHost { get; private set; }
        public int DomainServerPort { get; private set; }
        public TransportType Transport { get; private set; }

        public SIPAccount(bool registrationRequired, string displayName, string userName, string registerName,
            string registerPassword, string domainServerHost, int domainServerPort, TransportType transport = TransportType.UDP)
        {
            RegistrationRequired = registrationRequired;
            DisplayName = displayName;
            UserName = userName;
            RegisterName = registerName;
            RegisterPassword = registerPassword;
            DomainServerHost = domainServerHost;
            DomainServerPort = domainServerPort;
            Transport = transport;
        }
    }

    public class VoIPEventArgs<T> : EventArgs
    {
        public T Item { get; private set; }

        public VoIPEventArgs(T item)
        {
            Item = item;
        }
    }

    public interface IPhoneLine
    {
        SIPAccount SIPAccount { get; }
        bool IsRegistered { get; }
    }

    public interface IPhoneCall
    {
        IPhoneLine PhoneLine { get; }
        string DialInfo { get; }
    }

    public interface ISoftPhone
    {
        event EventHandler<VoIPEventArgs<IPhoneCall>> IncommingCall;
        void ChangeNATSettings(NATTraversalMethodType method, string stunServer, string userName, string password);
        IPhoneLine CreatePhoneLine(SIPAccount account, TransportType transport);
        void RegisterPhoneLine(IPhoneLine line, object phoneLineConfiguration);
        void UnregisterPhoneLine(IPhoneLine line, object phoneLineConfiguration);
    }
}

namespace Ozeki.VoIP.SDK
{
    public static class SoftPhoneFactory
    {
        /// <summary>
        /// The port range and license key are ignored here, and no SIP socket is opened.
        /// </summary>
        public static ISoftPhone CreateSoftPhone(string localAddress, int minPortRange, int maxPortRange, int sipPort, string licenseKey)
        {
            return new SoftPhone(localAddress, sipPort);
        }

        private class PhoneLine : IPhoneLine
        {
            public SIPAccount SIPAccount { get; set; }
            public bool IsRegistered { get; set; }
        }

        private class SoftPhone : ISoftPhone
        {
            private readonly List<IPhoneLine> _lines = new List<IPhoneLine>();
            public string LocalAddress { get; private set; }
            public int SipPort { get; private set; }
            public NATTraversalMethodType NATTraversal { get; private set; }

            public SoftPhone(string localAddress, int sipPort)
            {
                LocalAddress = localAddress;
                SipPort = sipPort;
            }

            public event EventHandler<VoIPEventArgs<IPhoneCall>> IncommingCall;

            /// <summary>
            /// Only the method is kept; the STUN server and credentials are dropped.
            /// </summary>
            public void ChangeNATSettings(NATTraversalMethodType method, string stunServer, string userName, string password)
            {
                NATTraversal = method;
            }

            /// <summary>
            /// The transport argument is ignored in this stub.
            /// </summary>
            public IPhoneLine CreatePhoneLine(SIPAccount account, TransportType transport)
            {
                return new PhoneLine { SIPAccount = account };
            }

            public void RegisterPhoneLine(IPhoneLine line, object phoneLineConfiguration)
            {
                ((PhoneLine)line).IsRegistered = true;
                _lines.Add(line);
            }

            public void UnregisterPhoneLine(IPhoneLine line, object phoneLineConfiguration)
            {
                ((PhoneLine)line).IsRegistered = false;
                _lines.RemoveAll(l => l.SIPAccount.UserName == line.SIPAccount.UserName);
            }
        }
    }
}
