using System;
using Microsoft.Practices.CompositeUI;

namespace ServiceDesktop.Infrastructure.Interface
{
    /// <summary>
    /// Base of the presenters that views create through [CreateNew]: it is built in the view's
    /// WorkItem, gets its view set by the view, and leaves the WorkItem when the view disposes it.
    /// </summary>
    public abstract class Presenter<TView> : IDisposable
    {
        private TView _view;
        private WorkItem _workItem;

        [ServiceDependency]
        public WorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        public TView View
        {
            get { return _view; }
            set
            {
                _view = value;
                OnViewSet();
            }
        }

        protected virtual void OnViewSet()
        {
        }

        /// <summary>
        /// Called by the view once it has loaded.
        /// </summary>
        public virtual void OnViewReady()
        {
        }

        /// <summary>
        /// Removing the presenter from its WorkItem ends its event subscriptions.
        /// </summary>
        public void Dispose()
        {
            if (_workItem != null)
                _workItem.Items.Remove(this);
        }
    }
}
