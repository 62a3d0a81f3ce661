/*
 * Exposes a get-only IObservable of EventArgs that consumers can subscribe to.
 */
using System;

namespace ServiceDesktop.MainWorkbench.Interface.Services
{
    public interface IObservableService
    {
        IObservable<EventArgs> DogInfoReadObservable { get; }
    }
}
