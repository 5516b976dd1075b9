/*
 * Base for all device controllers: holds RingStarted, which subclasses raise through onRingStarted
 * once they recognize a caller.
 */
using System;
using Zennenex.CallerId.Model;

namespace Zennenex.CallerId.Business
{
    internal abstract class BaseDeviceController
    {
        public event EventHandler<CallerIdEventArgs> RingStarted;

        public BaseDeviceController()
        {
        }

        protected void onRingStarted (CallerIdEventArgs eventArgs)
        {
            if (RingStarted != null)
                RingStarted(this, eventArgs);
        }
    }
}
