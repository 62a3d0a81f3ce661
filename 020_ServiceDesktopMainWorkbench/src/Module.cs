/*
 * Module entry point that receives the root work item by injection. On load it creates
 * MainWorkItem as a child of the root and runs it, which triggers that item's service setup and
 * initial views.
 */
using Microsoft.Practices.CompositeUI;

namespace ServiceDesktop.MainWorkbench
{
    public partial class Module : ModuleInit
    {
        private readonly WorkItem _rootWorkItem;

        public Module( [ServiceDependency] WorkItem rootWorkItem )
            : base()
        {
            _rootWorkItem = rootWorkItem;
        }

        public override void Load()
        {
            base.Load();

            MainWorkItem mainWorkItem = _rootWorkItem.WorkItems.AddNew<MainWorkItem>();
            mainWorkItem.Run();
        }        

        public override void AddServices()
        {
            base.AddServices();
        }
    }
}
