using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Solvovo.Foundations.Infrastructure.Interface;

namespace Solvovo.Foundations.Modules.DockingModule
{
    /// <summary>
    /// Loaded from the module catalog: adds the WorkItem whose controller shows the docked panes.
    /// </summary>
    public class DockingModule : ModuleInit
    {
        private WorkItem _rootWorkItem;

        [InjectionConstructor]
        public DockingModule([ServiceDependency] WorkItem rootWorkItem)
        {
            _rootWorkItem = rootWorkItem;
        }

        public override void Load()
        {
            base.Load();
            ControlledWorkItem<DockingModuleController> workItem = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<DockingModuleController>>();
            workItem.Controller.Run();
        }
    }
}
