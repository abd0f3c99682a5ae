/*
 * Entry point of the document module. The composite UI builds it with the root WorkItem injected.
 * Load adds a child WorkItem that owns a DocumentModuleController and runs it; the controller then
 * sets up the menus and handles the opening of documents.
 */
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.Services;
using Solvovo.Foundations.Infrastructure.Interface;

namespace Solvovo.Foundations.Modules.DocumentModule
{
public class DocumentModule : ModuleInit
{
private WorkItem _rootWorkItem;


[InjectionConstructor]
public DocumentModule([ServiceDependency] WorkItem rootWorkItem)
{
_rootWorkItem = rootWorkItem;
}

/// <summary>
/// Adds the module's WorkItem under the root and starts its controller.
/// </summary>
public override void Load()
{
// The controller lives in its own WorkItem, under the root.
ControlledWorkItem<DocumentModuleController> workItem = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<DocumentModuleController>>();
workItem.Controller.Run();
}
}
}
