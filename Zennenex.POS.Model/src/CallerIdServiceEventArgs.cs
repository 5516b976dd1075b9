/*
 * Event argument carrying one TellNumber string, set by the constructor and still writable
 * afterwards.
 */
using System;

namespace Zennenex.POS.Model
{
    public class CallerIdServiceEventArgs : EventArgs
    {
        public CallerIdServiceEventArgs(string tellNumber)
        {
            TellNumber = tellNumber;
        }

        public string TellNumber { get; set; }
    }
}
