using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.WinForms;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Infrastructure.Interface.Commands;
using Solvovo.Foundations.Infrastructure.Interface.Constants;
using Solvovo.Foundations.Infrastructure.Interface.Workspaces;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Solvovo.Foundations.Shell
{
    /// <summary>
    /// The designer's start: the root WorkItem with the shell form, its UI extension sites and
    /// workspaces; the modules of ProfileCatalog.xml are loaded after it.
    /// </summary>
    public class ShellApplication : FormShellApplication<WorkItem, ShellForm>
    {
        private readonly string _fileToOpen;

        /// <param name="fileToOpen">An application file to open once the shell is shown, or null.</param>
        public ShellApplication(string fileToOpen)
        {
            _fileToOpen = fileToOpen;
        }

        protected override void AfterShellCreated()
        {
            // The base call runs first so that Shell and RootWorkItem exist before anything below
            // uses them.
            base.AfterShellCreated();
            // Only stored on the shell; the file is opened once the shell is shown.
            Shell.FileToOpen = _fileToOpen;
            // Get(true) throws if the service is missing. The menu adapter factory must be
            // registered before the RegisterSite calls, because CAB wraps each site object with an
            // adapter from this catalog.
            RootWorkItem.Services.Get<IUIElementAdapterFactoryCatalog>(true).RegisterFactory(new MenuAdapterFactory());
            // Lets CAB commands bind to Syncfusion BarItem objects.
            RootWorkItem.Services.Get<ICommandAdapterMapService>(true).Register(typeof(BarItem), typeof(BarItemCommandAdapter));

            UIExtensionSiteCollection sites = RootWorkItem.UIExtensionSites;
            sites.RegisterSite(UIExtensionSiteNames.BarManager, Shell.BarManager);
            sites.RegisterSite(UIExtensionSiteNames.MainMenu, Shell.MainMenuBar);
            sites.RegisterSite(UIExtensionSiteNames.FileToolbar, Shell.FileToolbar);
            sites.RegisterSite(UIExtensionSiteNames.FileMenu, Shell.FileMenu);
            sites.RegisterSite(UIExtensionSiteNames.ViewMenu, Shell.ViewMenu);
            sites.RegisterSite(UIExtensionSiteNames.BuildMenu, Shell.BuildMenu);
            sites.RegisterSite(UIExtensionSiteNames.WindowMenu, Shell.WindowMenu);
            sites.RegisterSite(UIExtensionSiteNames.ToolsMenu, Shell.ToolsMenu);
            sites.RegisterSite(UIExtensionSiteNames.HelpMenu, Shell.HelpMenu);
            // The tooltip is passed already wrapped in its own adapter, so no factory is needed
            // for it.
            sites.RegisterSite(UIExtensionSiteNames.SuperToolTip, new SuperToolTipUIAdapter(Shell.SuperToolTip));

            // Workspaces are registered under WorkspaceNames before the modules load, so modules
            // can look them up by those names.
            RootWorkItem.Workspaces.Add(new TabbedMDIWorkspace(Shell), WorkspaceNames.TabbedMdiWorkspace);
            RootWorkItem.Workspaces.Add(new DockWorkspace(Shell.DockingManager), WorkspaceNames.DockWorkspace);
        }
    }
}
