/*
 * Contract for a disposable caller-id listener that is started with a message directory and raises
 * NewCallReceived.
 */
using System;

namespace Zennenex.POS.Business.Interfaces
{
    public interface ICallerIdService : IDisposable
    {
        void Start(string messageDirectory);

        event EventHandler<Model.CallerIdServiceEventArgs> NewCallReceived;
    }
}
