/*
 * Registers the account services with the root work item and starts the module. AddServices
 * creates the account cache and login services at once and creates the two U8 services only when
 * first requested. Load adds a controlled child work item and runs its ModuleController.
 */
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.AccountManagement.Services;
using ServiceDesktop.Infrastructure.Interface;
using Microsoft.Practices.CompositeUI;

namespace ServiceDesktop.AccountManagement
{
    public class Module : ModuleInit
    {
        private WorkItem _rootWorkItem;

        [Microsoft.Practices.ObjectBuilder.InjectionConstructor]
        public Module([ServiceDependency] WorkItem rootWorkItem)
        { _rootWorkItem = rootWorkItem; }

        public override void Load()
        {
            base.Load();
            // The controller gets its own child work item, so what it adds stays under that item
            // rather than directly in the root.
            var workItem = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
            workItem.Controller.Run();
        }

        public override void AddServices()
        {
            base.AddServices();

            _rootWorkItem.Services.AddNew<AccountCacheService, IAccountCacheService>();

            _rootWorkItem.Services.AddNew<LoginService, ILoginService>();
            _rootWorkItem.Services.AddOnDemand<U8BindingService, IU8BindingService>();
            _rootWorkItem.Services.AddOnDemand<U8ConnectService, IU8ConnectService>();
        }
    }
}
