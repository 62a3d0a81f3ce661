using Microsoft.Practices.CompositeUI;
using ServiceDesktop.Infrastructure.Interface;

namespace ServiceDesktop.EnterpriseAuth
{
    /// <summary>
    /// Start-up module: its services are [Service] classes registered on demand; loading starts the
    /// controller, which forwards the licence events and reads the dongle.
    /// </summary>
    public class Module : ModuleInit
    {
        private WorkItem _rootWorkItem;

        [Microsoft.Practices.ObjectBuilder.InjectionConstructor]
        public Module([ServiceDependency] WorkItem rootWorkItem)
        { _rootWorkItem = rootWorkItem; }

        public override void Load()
        {
            base.Load();
            var workItem = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
            workItem.Controller.Run();
        }
    }
}
