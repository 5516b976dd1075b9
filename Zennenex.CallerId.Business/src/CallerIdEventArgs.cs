/*
 * Event data for RingStarted, carrying the parsed caller information from a controller to its
 * subscribers.
 */
using System;

namespace Zennenex.CallerId.Business
{
    public class CallerIdEventArgs : EventArgs
    {

        public Zennenex.CallerId.Model.CallerIdInfo Info { get; set; }
        public CallerIdEventArgs(Zennenex.CallerId.Model.CallerIdInfo info)
        {
            this.Info = info;
        }
    }
}
