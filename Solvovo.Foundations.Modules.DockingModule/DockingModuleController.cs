using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Infrastructure.Interface.Constants;
using Solvovo.Foundations.Infrastructure.Interface.Workspaces;
using UIExtensionSiteNames = Solvovo.Foundations.Modules.DockingModule.Constants.UIExtensionSiteNames;

namespace Solvovo.Foundations.Modules.DockingModule
{
    /// <summary>
    /// Shows the six panes in the dock workspace and puts an item for each in the View menu that
    /// shows the pane again (a closed pane is made anew).
    /// </summary>
    public class DockingModuleController : WorkItemController
    {
        /// <summary>
        /// One docked pane: the view's type, its caption and the view shown now.
        /// </summary>
        private class Pane
        {
            public Type ViewType;
            public string Title;
            public string Description;
            public DockingStyle Side;
            public Control View;
        }

        private readonly List<Pane> _panes = new List<Pane>();

        public override void Run()
        {
            AddView(typeof(Toolbox), "Toolbox", "The shapes and actions to drop on the active document", DockingStyle.Left);
            AddView(typeof(AppViews), "App Views", "The domain, app flow and thing view diagrams", DockingStyle.Left);
            AddView(typeof(AppExplorer), "App Explorer", "The screens, actions and things of the application", DockingStyle.Left);
            AddView(typeof(PropertiesView), "Properties", "The properties of the selected object", DockingStyle.Right);
            AddView(typeof(Overview), "Overview", "The whole of the active diagram", DockingStyle.Right);
            AddView(typeof(ThingBuilder), "Thing Builder", "The fields of the selected thing", DockingStyle.Bottom);
        }

        /// <summary>
        /// The views now shown, by their view type.
        /// </summary>
        public Control GetView(Type viewType)
        {
            foreach (Pane pane in _panes)
                if (pane.ViewType == viewType)
                    return pane.View;
            return null;
        }

        private IWorkspace DockWorkspace
        {
            get { return WorkItem.Workspaces[WorkspaceNames.DockWorkspace]; }
        }

        private void AddView(Type viewType, string title, string description, DockingStyle side)
        {
            Pane pane = new Pane();
            pane.ViewType = viewType;
            pane.Title = title;
            pane.Description = description;
            pane.Side = side;
            _panes.Add(pane);
            ShowPane(pane);

            if (WorkItem.UIExtensionSites.Contains(UIExtensionSiteNames.ViewMenu))
            {
                BarItem item = new BarItem(title);
                item.Tooltip = description;
                item.Click += delegate { ShowPane(pane); };
                WorkItem.UIExtensionSites[UIExtensionSiteNames.ViewMenu].Add(item);
            }
        }

        /// <summary>
        /// Shows the pane's view in the dock workspace and activates it; a view that was closed
        /// (disposed) is built again with a new presenter.
        /// </summary>
        private void ShowPane(Pane pane)
        {
            if (pane.View == null || pane.View.IsDisposed)
                pane.View = (Control)WorkItem.Items.AddNew(pane.ViewType);
            IWorkspace workspace = DockWorkspace;
            if (workspace != null)
            {
                DockSmartPartInfo info = new DockSmartPartInfo(pane.Title, pane.Side);
                info.Description = pane.Description;
                workspace.Show(pane.View, info);
            }
        }
    }
}
