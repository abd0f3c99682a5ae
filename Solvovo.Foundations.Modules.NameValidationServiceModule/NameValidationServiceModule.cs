using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;

namespace Solvovo.Foundations.Modules.NameValidationServiceModule
{
    /// <summary>
    /// Registers the name validation service as a root service for the modules loaded after it.
    /// </summary>
    public class NameValidationServiceModule : ModuleInit
    {
        private readonly WorkItem _rootWorkItem;

        [InjectionConstructor]
        public NameValidationServiceModule([ServiceDependency] WorkItem rootWorkItem)
        {
            _rootWorkItem = rootWorkItem;
        }

        public override void AddServices()
        {
            _rootWorkItem.Services.AddNew<NameValidationService, INameValidationService>();
        }
    }
}
