/*
 * Contract for a controller whose Run starts its work.
 */
using Microsoft.Practices.CompositeUI;

namespace ServiceDesktop.Infrastructure.Interface
{
    public interface IWorkItemController
    {
        void Run();
    }
}
