/*
 * Tests the shell and its UI pieces: start-up and menus, module loading, the message box, command
 * failure, ribbon chunk equality, tool tips and docking. The start-up test loads the shell
 * executable by reflection, runs its message loop, and does its checks from a timer tick inside
 * that loop before clicking Exit so that Run can return. Tests that open windows wrap their bodies
 * in OnUiThread. Dialogs are answered through callbacks registered with WhenShown before the code
 * that opens them runs, so modal calls return on their own. AllControls and Item find controls and
 * menu items by walking containers and matching text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Infrastructure.Interface.Workspaces;
using Solvovo.Foundations.Modules.ContextServiceModule;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.NameValidationServiceModule;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.UI.Forms;
using Xunit;
using CommandNames = Solvovo.Foundations.Modules.DocumentModule.Constants.CommandNames;
using EventTopicNames = Solvovo.Foundations.Infrastructure.Interface.Constants.EventTopicNames;
using UIExtensionSiteNames = Solvovo.Foundations.Infrastructure.Interface.Constants.UIExtensionSiteNames;
using WorkspaceNames = Solvovo.Foundations.Infrastructure.Interface.Constants.WorkspaceNames;

using static Solvovo.Foundations.Tests.Ui;

namespace Solvovo.Foundations.Tests
{
    public class ShellTests
    {
        /// <summary>
        /// Walks depth-first, yielding each child before its own descendants, so controls nested in
        /// panels or tab pages are found too.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control inner in AllControls(c))
                    yield return inner;
            }
        }

        private static IEnumerable<BarItem> Items(ParentBarItem menu)
        {
            return menu.Items.Cast<BarItem>();
        }

        private static BarItem Item(ParentBarItem menu, string text)
        {
            // Single fails the test if no item or more than one item has this text, so menu texts
            // must be unique within a menu.
            return Items(menu).Single(i => i.Text == text);
        }

        [Fact]
        public void StartShowsTheShellWithMenusPanesAndCommandsAndExitCloses()
        {
            OnUiThread(() =>
            {
                // The shell executable is expected next to the test assembly, and its path comes
                // from the assembly's code base.
                string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ShellTests).Assembly.CodeBase).LocalPath), "Solvovo.Foundations.Shell.exe");
                Type appType = Assembly.LoadFrom(exe).GetType("Solvovo.Foundations.Shell.ShellApplication", true);
                // The application is built with a single null constructor argument.
                object app = Activator.CreateInstance(appType, new object[] { null });
                Exception failure = null;
                bool checkedShell = false;
                // A Windows Forms timer ticks on the UI thread once Run's message loop is going,
                // and the 300 ms delay lets the shell show first. The timer is disposed on its
                // first tick, so the checks run once.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
                timer.Tick += delegate
                {
                    timer.Dispose();
                    WorkItem root = (WorkItem)appType.GetProperty("RootWorkItem").GetValue(app, null);
                    Form shell = (Form)appType.GetProperty("Shell").GetValue(app, null);
                    try
                    {
                        // the sites and workspaces under their constants, the six menus and the file toolbar
                        foreach (string site in new[] { UIExtensionSiteNames.BarManager, UIExtensionSiteNames.MainMenu, UIExtensionSiteNames.FileToolbar,
                            UIExtensionSiteNames.FileMenu, UIExtensionSiteNames.ViewMenu, UIExtensionSiteNames.BuildMenu, UIExtensionSiteNames.WindowMenu,
                            UIExtensionSiteNames.ToolsMenu, UIExtensionSiteNames.HelpMenu, UIExtensionSiteNames.SuperToolTip })
                            Assert.True(root.UIExtensionSites.Contains(site));
                        TabbedMDIWorkspace documents = Assert.IsType<TabbedMDIWorkspace>(root.Workspaces[WorkspaceNames.TabbedMdiWorkspace]);
                        DockWorkspace panes = Assert.IsType<DockWorkspace>(root.Workspaces[WorkspaceNames.DockWorkspace]);
                        // The main menu strip holds six top-level items.
                        Assert.Equal(6, shell.MainMenuStrip.Items.Count);
                        Assert.True(panes.SmartParts.Count > 0);
                        // Each menu strip item carries its ParentBarItem in Tag, and the checks
                        // below find menus by position: 0 holds Save and Exit, 3 the window
                        // layouts, 5 About and help.
                        ParentBarItem[] menus = shell.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => (ParentBarItem)i.Tag).ToArray();
                        // At least one tool strip other than the menu has four or more items.
                        Assert.Contains(shell.Controls.OfType<ToolStrip>(), s => !(s is MenuStrip) && s.Items.Count >= 4);
                        Assert.IsType<GettingStarted>(shell.OwnedForms.Single());

                        // every command name has an invoker, through the BarItem adapter
                        foreach (FieldInfo f in typeof(CommandNames).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).Where(f => f.IsLiteral))
                            Assert.Contains(root.Commands[(string)f.GetRawConstantValue()].Adapters, a => a is Solvovo.Foundations.Infrastructure.Interface.Commands.BarItemCommandAdapter);

                        // items that need an application wait for AppSpaceActive
                        BarItem save = Item(menus[0], "Save");
                        Assert.False(save.Enabled);
                        // Save stays disabled until AppSpaceActive is published with true, while
                        // Print stays disabled even then.
                        root.EventTopics[EventTopicNames.AppSpaceActive].Fire(this, new EventArgs<bool>(true), null, PublicationScope.Global);
                        Assert.True(save.Enabled);
                        Assert.False(Item(menus[0], "Print...").Enabled);

                        // window arrangement through the menu items
                        Item(menus[3], "Tile Vertically").PerformClick();
                        // Tiling detaches the tabbed MDI manager, and choosing Tabbed attaches it
                        // again.
                        Assert.False(documents.TabbedMDIManager.IsAttached);
                        Item(menus[3], "Tabbed").PerformClick();
                        Assert.True(documents.TabbedMDIManager.IsAttached);

                        // About shows the about box
                        List<string> seen = new List<string>();
                        // The About box is modal, so the callback is registered first and sets
                        // DialogResult to close it, which lets PerformClick return.
                        WhenShown<AboutForm>(about => { seen.Add(about.Text); about.DialogResult = DialogResult.OK; });
                        Item(menus[5], "About...").PerformClick();
                        Assert.Equal(new[] { "About" }, seen);
                        Item(menus[5], "Help Contents").PerformClick();
                        // The help window is found among the open forms by its title and must hold
                        // one TextBox whose text mentions Thing Builder.
                        Assert.Contains("Thing Builder", Application.OpenForms.Cast<Form>().Single(f => f.Text == "Help Contents").Controls.OfType<TextBox>().Single().Text);
                        checkedShell = true;
                    }
                    catch (Exception ex)
                    {
                        // The failure is held rather than thrown, because an exception escaping
                        // the tick would skip the Exit click.
                        failure = ex;
                    }
                    // Exit is clicked whether or not the checks passed, so that Run returns and
                    // the test does not hang.
                    Item((ParentBarItem)shell.MainMenuStrip.Items[0].Tag, "Exit").PerformClick();
                };
                timer.Start();
                appType.GetMethod("Run").Invoke(app, null);
                if (failure != null)
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
                // Fails the test if the tick never got through all its checks, even when nothing
                // was thrown.
                Assert.True(checkedShell);
            });
        }

        /// <summary>
        /// The loader builds each module with its [InjectionConstructor] (the root WorkItem from
        /// [ServiceDependency]); AddServices registers the services the later modules take.
        /// </summary>
        [Fact]
        public void ServiceModulesRegisterTheirServicesInTheRootWorkItem()
        {
            WorkItem root = new WorkItem();
            ModuleLoaderService loader = new ModuleLoaderService();
            // Both module assemblies are loaded into a bare WorkItem.
            loader.Load(root, typeof(ContextServiceModule).Assembly, typeof(NameValidationServiceModule).Assembly);

            IContextService context = root.Services.Get<IContextService>(true);
            INameValidationService names = root.Services.Get<INameValidationService>(true);
            // Two modules are loaded from the two assemblies.
            Assert.Equal(2, loader.LoadedModules.Count);
            context.AddThing().Name = "Customer";
            // With a null old name, "customer" clashes with the Thing just named "Customer", which
            // shows the name service sees the context service's Things.
            NameValidationError clash = names.CheckNewName(null, "customer", new Solvovo.Foundations.FoundationBlocks.Thing("Other"));
            Assert.NotNull(clash);
            Assert.True(clash.HasError);
        }

        [Fact]
        public void MessageBoxReturnsTheButtonPressed()
        {
            OnUiThread(() =>
            {
                // Each call registers its own callback, so each message box is answered once.
                Assert.Equal(DialogResult.No, ShowAndPress(MessageBoxButtons.YesNo, "No"));
                Assert.Equal(DialogResult.No, ShowAndPress(MessageBoxButtons.YesNoCancel, "No"));
                Assert.Equal(DialogResult.Cancel, ShowAndPress(MessageBoxButtons.YesNoCancel, "Cancel"));
            });
        }

        /// <summary>
        /// Shows a message box and presses its visible button with the given text.
        /// </summary>
        private static DialogResult ShowAndPress(MessageBoxButtons buttons, string press)
        {
            // Only a visible button counts, and Single fails unless exactly one visible button
            // shows the text.
            WhenShown<AfMessageBox>(box => AllControls(box).OfType<Button>().Single(b => b.Visible && b.Text == press).PerformClick());
            return AfMessageBox.Show("Save the changes?", "Question", buttons, MessageBoxIcon.Question);
        }

        /// <summary>
        /// An empty ISupportsTimeout implementation, used only as the type the command works on.
        /// </summary>
        private class Service : Solvovo.Foundations.Infrastructure.Interface.Commands.ISupportsTimeout { }

        private class FailingCommand : Solvovo.Foundations.Infrastructure.Interface.Commands.Command<Service>
        {
            public FailingCommand() : base(new Service(), 1000) { }
            protected override void DoExecute() { throw new TimeoutException("The service did not answer."); }
        }

        [Fact]
        public void CommandPassesOnTheFailureOfItsWork()
        {
            // Execute passes on the exception thrown by DoExecute with its type and message
            // unchanged.
            Assert.Equal("The service did not answer.", Assert.Throws<TimeoutException>(() => new FailingCommand().Execute()).Message);
        }

        [Fact]
        public void RibbonChunksAreEqualByTabAndNameOnly()
        {
            RibbonTab home = new RibbonTab("Home");
            RibbonChunk chunk = new RibbonChunk("Edit", home, ChunkLayoutStyle.Horizontal);
            // Equality looks at the chunk name and the tab: a separate tab with the same name
            // still matches, and the layout style is not compared.
            Assert.Equal(chunk, new RibbonChunk("Edit", new RibbonTab("Home"), ChunkLayoutStyle.Vertical));
            Assert.NotEqual(chunk, new RibbonChunk("View", home, ChunkLayoutStyle.Horizontal));
            // Comparing with null gives false instead of throwing.
            Assert.False(chunk.Equals(null));
            Assert.False(chunk.Equals(chunk.GetHashCode()));    // a number with the same hash code
        }

        /// <summary>
        /// "Don't show again" hides the tip's key in the context service; ResetToolTips shows it again.
        /// </summary>
        [Fact]
        public void HiddenToolTipStaysHiddenUntilReset()
        {
            OnUiThread(() =>
            {
                IContextService context = new ContextService();
                // ShowTip returns the open tip form. Ticking its check box and closing it stores
                // the key as hidden in the context service.
                AfToolTip tip = AfToolTip.ShowTip(context, "grid", "Shows a grid of things.");
                CheckBox dontShow = AllControls(tip).OfType<CheckBox>().Single();
                dontShow.Checked = true;
                tip.Close();
                Assert.True(context.IsToolTipHidden("grid"));
                // While the key is hidden, ShowTip opens nothing and returns null.
                Assert.Null(AfToolTip.ShowTip(context, "grid", "Shows a grid of things."));
                context.ResetToolTips();
                // After ResetToolTips the same key shows again, with the given text.
                AfToolTip again = AfToolTip.ShowTip(context, "grid", "Shows a grid of things.");
                Assert.Equal("Shows a grid of things.", again.TipText);
                again.Close();
            });
        }

        /// <summary>
        /// The first pane of a side opens it, the second is placed below, the third joins the second
        /// as a tab; activating a tab activates its smart part, closing undocks and disposes it.
        /// </summary>
        [Fact]
        public void DockWorkspaceStacksThenTabsPanesOfASide()
        {
            OnUiThread(() =>
            {
                using (Form shell = new Form())
                {
                    shell.Show();
                    // The form is shown before the docking manager is attached to it.
                    DockingManager manager = new DockingManager { HostControl = shell };
                    DockWorkspace workspace = new DockWorkspace(manager);
                    List<object> activated = new List<object>();
                    workspace.SmartPartActivated += (sender, e) => activated.Add(e.SmartPart);
                    // Three panes dock on the left side. The fourth comes with a plain
                    // SmartPartInfo instead of dock info.
                    Control[] panes = { new Panel(), new Panel(), new Panel(), new Panel() };
                    for (int i = 0; i < 3; i++)
                        workspace.Show(panes[i], new DockSmartPartInfo("Pane" + i, DockingStyle.Left));
                    workspace.Show(panes[3], new SmartPartInfo("Wide", null));

                    // Each pane sits in a tab page inside a TabControl. The first two panes get
                    // separate TabControls in one shared container, which is the stacked layout.
                    TabControl first = (TabControl)panes[0].Parent.Parent, second = (TabControl)panes[1].Parent.Parent;
                    Assert.NotSame(first, second);
                    Assert.Same(first.Parent, second.Parent);
                    // The third left pane joins the second pane's TabControl as a tab titled with
                    // its own name.
                    Assert.Same(second, panes[2].Parent.Parent);
                    Assert.Equal("Pane2", panes[2].Parent.Text);
                    // The pane with plain info ends up outside the left side's container.
                    Assert.NotSame(first.Parent, panes[3].Parent.Parent.Parent);

                    activated.Clear();
                    // Selecting the tab of Pane1 raises SmartPartActivated for that pane only, so
                    // the list is cleared first to drop events from showing the panes.
                    second.SelectedIndex = 0;
                    Assert.Equal(new object[] { panes[1] }, activated);
                    workspace.Close(panes[1]);
                    // Closing a pane undocks and disposes it, leaving three smart parts.
                    Assert.True(panes[1].IsDisposed);
                    Assert.Equal(3, workspace.SmartParts.Count);
                }
            });
        }
    }
}
