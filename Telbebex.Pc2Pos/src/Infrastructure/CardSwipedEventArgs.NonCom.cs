/*
 * Carries the data of one card swipe to CardSwiped handlers: PAN, terminal id, serial id and
 * authorization id. The constructor fills all four as plain settable strings.
 */
using System;

namespace Telbebex.Pc2Pos.Infrastructure
{
    public class CardSwipedEventArgs : EventArgs
    {
        public string PAN
        {
            get { return pan; }
            set { pan = value; }
        }

        public string TerminalId
        {
            get { return terminalId; }
            set { terminalId = value; }
        }

        public string SerialId
        {
            get { return serialId; }
            set { serialId = value; }
        }

        public string AuthorizationId
        {
            get { return authorizationId; }
            set { authorizationId = value; }
        }
        /// <summary>
        /// PosClient passes string.Empty for serialId, because the card frame is not parsed for a
        /// serial id; the serial id arrives later with the result frame.
        /// </summary>
        public CardSwipedEventArgs(string pan, string terminalId,
                                        string serialId, string authId)
        {
            this.pan = pan;
            this.terminalId = terminalId;
            this.serialId = serialId;
            this.authorizationId = authId;
        }
        private string pan;
        private string terminalId;
        private string serialId;
        private string authorizationId;
    }
}
