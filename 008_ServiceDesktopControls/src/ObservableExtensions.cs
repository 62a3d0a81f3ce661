using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows.Forms;
using ServiceDesktop.Log;

namespace ServiceDesktop.Controls
{
    /// <summary>
    /// Rx helpers of the views: events as observables, delivery on a control's UI thread, and
    /// subscriptions whose errors are logged instead of thrown.
    /// </summary>
    public static class ObservableExtensions
    {
        /// <summary>
        /// Delivers on the control's UI thread; what arrives after the control's window is gone
        /// is dropped.
        /// </summary>
        public static IObservable<T> SafeObserveOn<T>(this IObservable<T> source, Control control)
        {
            return Observable.Create<T>(o => source.Subscribe(
                x => Post(control, () => o.OnNext(x)),
                ex => Post(control, () => o.OnError(ex)),
                () => Post(control, o.OnCompleted)));
        }

        private static void Post(Control control, Action action)
        {
            if (control.IsDisposed || !control.IsHandleCreated) return;
            try
            {
                control.BeginInvoke(action);
            }
            catch (InvalidOperationException)
            {
                // The window went away between the check and the call.
            }
        }

        public static IDisposable SubscribeOnError<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(onNext, ex => Logger.Error("[ObservableExtensions] - SubscribeOnError()", ex));
        }

        /// <summary>
        /// The error is logged, then handed to onError.
        /// </summary>
        public static IDisposable SubscribeOnError<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError)
        {
            return source.Subscribe(onNext, ex =>
            {
                Logger.Error("[ObservableExtensions] - SubscribeOnError()", ex);
                onError(ex);
            });
        }

        public static IObservable<EventPattern<EventArgs>> ClickObservable(this Control control)
        {
            return Observable.FromEventPattern<EventHandler, EventArgs>(h => control.Click += h, h => control.Click -= h);
        }

        public static IObservable<EventPattern<EventArgs>> MouseEnterObservable(this Control control)
        {
            return Observable.FromEventPattern<EventHandler, EventArgs>(h => control.MouseEnter += h, h => control.MouseEnter -= h);
        }

        public static IObservable<EventPattern<EventArgs>> MouseLeaveObservable(this Control control)
        {
            return Observable.FromEventPattern<EventHandler, EventArgs>(h => control.MouseLeave += h, h => control.MouseLeave -= h);
        }
    }
}
