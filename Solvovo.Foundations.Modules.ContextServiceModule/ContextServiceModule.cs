using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;

namespace Solvovo.Foundations.Modules.ContextServiceModule
{
    /// <summary>
    /// Registers the context service (the open application) as a root service, so every later
    /// module and presenter finds it in its WorkItem's services.
    /// </summary>
    public class ContextServiceModule : ModuleInit
    {
        private readonly WorkItem _rootWorkItem;

        [InjectionConstructor]
        public ContextServiceModule([ServiceDependency] WorkItem rootWorkItem)
        {
            _rootWorkItem = rootWorkItem;
        }

        public override void AddServices()
        {
            _rootWorkItem.Services.AddNew<ContextService, IContextService>();
        }
    }
}
