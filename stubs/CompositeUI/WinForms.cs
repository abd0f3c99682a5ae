// Stand-in for CAB's Windows Forms shell application (Microsoft.Practices.CompositeUI.WinForms), written
// from the project's callers and the start's needs.
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI.WinForms
{
    /// <summary>Starts an application whose shell is a form. <see cref="Run"/>: creates the root WorkItem with
    /// the core services (IUIElementAdapterFactoryCatalog, ICommandAdapterMapService, IModuleLoaderService),
    /// calls <see cref="AddServices"/>, builds the shell form in the root WorkItem, calls
    /// <see cref="AfterShellCreated"/>, loads the modules of <see cref="CatalogFile"/>, runs the root WorkItem
    /// calls <see cref="Start"/> (Application.Run on the shell) and, when it returns, disposes the root WorkItem.</summary>
    public abstract class FormShellApplication<TWorkItem, TShell>
        where TWorkItem : WorkItem, new()
        where TShell : Form
    {
        private TWorkItem _rootWorkItem;
        private TShell _shell;

        public TWorkItem RootWorkItem { get { return _rootWorkItem; } }
        public TShell Shell { get { return _shell; } }

        /// <summary>The module catalog; ProfileCatalog.xml beside the executable. Null loads no modules.</summary>
        protected virtual string CatalogFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProfileCatalog.xml"); }
        }

        public void Run()
        {
            if (SynchronizationContext.Current == null)
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            _rootWorkItem = new TWorkItem();
            _rootWorkItem.Services.Add<IUIElementAdapterFactoryCatalog>(new UIElementAdapterFactoryCatalog());
            _rootWorkItem.Services.Add<ICommandAdapterMapService>(new CommandAdapterMapService());
            _rootWorkItem.Services.Add<IModuleLoaderService>(new ModuleLoaderService());
            Builder.BuildUp(_rootWorkItem, _rootWorkItem, null, false);
            AddServices();
            _shell = _rootWorkItem.Items.AddNew<TShell>();
            AfterShellCreated();
            if (CatalogFile != null)
                _rootWorkItem.Services.Get<IModuleLoaderService>(true).LoadFromCatalog(_rootWorkItem, CatalogFile);
            _rootWorkItem.Run();
            Start();
            _rootWorkItem.Dispose();
        }

        /// <summary>Registers the application's own root services (before the shell exists).</summary>
        protected virtual void AddServices()
        {
        }

        /// <summary>Registers UI extension sites, workspaces, adapters (the shell exists, modules are not loaded yet).</summary>
        protected virtual void AfterShellCreated()
        {
        }

        protected virtual void Start()
        {
            Application.Run(_shell);
        }
    }
}
