/*
 * Exposes events of the injected user-select and enterprise-auth services as Rx observables
 * through one static instance with a private constructor.
 */
using System;
using System.Linq;
using ServiceDesktop.AccountManagement.Interface.Services;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using System.Reactive.Linq;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.AccountManagement.Interface;

namespace ServiceDesktop
{
    public class Observables
    {
        private static Observables _instance = new Observables();
        public static Observables Instance { get { return _instance; } }

        private Observables() { }

        [ServiceDependency]
        public IUserSelectService UserSelectService { get; set; }

        [ServiceDependency]
        public IEnterpriseAuthService EnterpriseAuthService { get; set; }

        public IObservable<ProductDataEventArgs> DogInfoReadObservable
        {
            get
            {
                // Each read of the property builds a new observable. The service handler is
                // attached when someone subscribes and detached when that subscription is
                // disposed, so EnterpriseAuthService must be set before anyone subscribes.
                var p = Observable.FromEventPattern<ProductDataEventArgs>(
                                h => EnterpriseAuthService.GotProductData += h,
                                h => EnterpriseAuthService.GotProductData -= h);

                // Drops the sender and passes on only the event arguments.
                return p.Select(p1 => p1.EventArgs);
            }
        }

        public IObservable<UserStateChangedEventArgs> UserStateObservable
        {
            get
            {
                var p = Observable.FromEventPattern<UserStateChangedEventArgs>(
                                h => UserSelectService.UserStateChanged += h,
                                h => UserSelectService.UserStateChanged -= h);
                return p.Select(p1 => p1.EventArgs);
            }
        }

        public IObservable<EventArgs> AdminChangedObservable
        {
            // Completes at once without emitting any item, so subscribers only receive
            // OnCompleted.
            get { return Observable.Empty<EventArgs>(); }
        }
    }
}
