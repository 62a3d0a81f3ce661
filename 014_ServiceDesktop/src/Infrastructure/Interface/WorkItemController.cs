/*
 * Abstract base for IWorkItemController implementations. CompositeUI supplies the owning WorkItem
 * through the [ServiceDependency] property, and subclasses implement Run.
 */
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.Infrastructure.Interface;

namespace ServiceDesktop.Infrastructure.Interface
{
    public abstract class WorkItemController : IWorkItemController
    {
        [ServiceDependency]
        public WorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        public abstract void Run();

        #region Fields

        private WorkItem _workItem;

        #endregion
    }
}
