using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Practices.CompositeUI;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Infrastructure.Interface.Constants;
using Solvovo.Foundations.Infrastructure.Interface.Workspaces;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.DocumentModule;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Xunit;

namespace Solvovo.Foundations.Tests
{
    /// <summary>
    /// Runs a test body on a thread of its own, as the program runs its forms (STA).
    /// </summary>
    internal static class Ui
    {
        public static void OnUiThread(Action body)
        {
            Exception error = null;
            System.Threading.Thread thread = new System.Threading.Thread(() => { try { body(); } catch (Exception ex) { error = ex; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(90000), "the UI thread did not finish");
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Joins the services, the tabbed workspace, the menu sites and a running document module to
        /// the shell form, as the program's start does.
        /// </summary>
        public static DocumentModuleController StartDocumentModule(Form shell, WorkItem root, ContextService context, out TabbedMDIWorkspace workspace)
        {
            root.Services.Add<IContextService>(context);
            root.Services.Add<INameValidationService>(new NameValidationService(context));
            workspace = new TabbedMDIWorkspace(shell);
            root.Workspaces.Add(workspace, WorkspaceNames.TabbedMdiWorkspace);
            foreach (FieldInfo site in typeof(UIExtensionSiteNames).GetFields())
                root.UIExtensionSites.RegisterSite((string)site.GetValue(null), new BarItemsUIAdapter(new BarManager(), new ParentBarItem("Menu")));
            DocumentModuleController controller = root.WorkItems.AddNew<ControlledWorkItem<DocumentModuleController>>().Controller;
            controller.Run();
            return controller;
        }

        /// <summary>
        /// Drives the next visible dialog of type T of this thread once.
        /// </summary>
        public static void WhenShown<T>(Action<T> answer) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !f.InvokeRequired);
                if (dialog == null)
                    return;
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }
    }
}
