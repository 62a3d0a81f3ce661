/*
 * A sealed WorkItem that creates its TController through Items.AddNew once it is built up.
 * Controller returns the default value until OnBuiltUp has run.
 */
using Microsoft.Practices.CompositeUI;

namespace ServiceDesktop.Infrastructure.Interface
{
    public sealed class ControlledWorkItem<TController> : WorkItem
    {
        private TController _controller;
        public TController Controller
        {
            get { return _controller; }
        }
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);
            _controller = Items.AddNew<TController>();
        }
    }
}
