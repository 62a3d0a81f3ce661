/*
 * Base UserControl for a view paired with a presenter. ObjectBuilder injects a new presenter
 * through the [CreateNew] setter, which points the presenter back at this control as TView.
 * Loading and disposing the control are then passed on to the presenter.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace ServiceDesktop.Infrastructure.Interface
{
    public class ViewWithPresenter<TPresenter, TView> : UserControl
        where TPresenter : Presenter<TView>
        where TView : class
    {
        protected TPresenter presenter;

        [CreateNew]
        public TPresenter Presenter
        {
            set
            {
                presenter = value;
                // If the concrete control does not implement TView, the "as" cast gives the
                // presenter a null View.
                presenter.View = this as TView;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The presenter must already be injected; OnViewReady runs after the base load
            // handling.
            presenter.OnViewReady();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The presenter is disposed only on explicit disposal, and only if one was injected.
            if (disposing && presenter != null)
            {
                presenter.Dispose();
            }
        }
    }
}
