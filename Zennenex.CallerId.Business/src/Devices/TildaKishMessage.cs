/*
 * Carries one decoded caller-ID event: a 1-based line number, the phone number and the event kind.
 */
using Zennenex.CallerId.Business;
using Zennenex.CallerId.Model;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows;

namespace Zennenex.CallerId.Business.Devices
{
    public class TildaKishMessage : ICidrMessage
    {
        /// <summary>
        /// 0 is invalid so 1 will be added to the main input.
        /// LineHRN =Line number => Human readable
        /// </summary>
        public readonly int LineHRN;
        public readonly string PhoneNumber;
        public readonly CallerIdEventType EventType;


        public TildaKishMessage(int lineHRN, string phoneNumber, CallerIdEventType eventType)
        {
            LineHRN = lineHRN;
            PhoneNumber = phoneNumber;
            EventType = eventType;
        }

      

        /// <summary>
        /// An event without a phone number counts as empty even when EventType is set.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return string.IsNullOrWhiteSpace(PhoneNumber) || EventType == CallerIdEventType.NA;
            }
        }

         public override string ToString()
        {
            return string.Format("L{0}:{1} {2}",LineHRN,EventType,PhoneNumber);
        }
    }
}
