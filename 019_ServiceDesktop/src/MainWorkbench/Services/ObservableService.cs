using System;
using ServiceDesktop.MainWorkbench.Interface.Services;

namespace ServiceDesktop.MainWorkbench.Services
{
    /// <summary>
    /// The main work item's IObservableService: the licence reads are Observables' stream of
    /// GotProductData (Observables.Instance is built up in the main work item before its views).
    /// </summary>
    public class ObservableService : IObservableService
    {
        public IObservable<EventArgs> DogInfoReadObservable
        {
            get { return Observables.Instance.DogInfoReadObservable; }
        }
    }
}
