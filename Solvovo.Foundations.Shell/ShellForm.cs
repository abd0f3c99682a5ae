using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Infrastructure.Interface.Constants;
using Solvovo.Foundations.UI.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Solvovo.Foundations.Shell
{
    /// <summary>
    /// The main window: the bar manager with the main menu (File, View, Build, Window, Tools,
    /// Help) and the file toolbar, the MDI document area, the docking manager for the panes and
    /// the super tooltip. The modules fill it through the UI extension sites and workspaces.
    /// </summary>
    public class ShellForm : AfForm
    {
        private System.ComponentModel.IContainer components;
        private BarManager barManager;
        private Bar mainMenuBar;
        private Bar fileToolbar;
        private ParentBarItem fileMenu;
        private ParentBarItem viewMenu;
        private ParentBarItem buildMenu;
        private ParentBarItem windowMenu;
        private ParentBarItem toolsMenu;
        private ParentBarItem helpMenu;
        private DockingManager dockingManager;
        private SuperToolTip superToolTip;

        /// <summary>Fired once the window is first shown.</summary>
        [EventPublication(EventTopicNames.ShellShown)]
        public event EventHandler ShellShown;

        /// <summary>Fired when the window is shown, for the file given on the command line.</summary>
        [EventPublication(EventTopicNames.OpenFile)]
        public event EventHandler<EventArgs<string>> OpenFile;

        public ShellForm()
        {
            InitializeComponent();
        }

        /// <summary>An application file to open when the window is shown (null: none).</summary>
        public string FileToOpen { get; set; }

        public BarManager BarManager { get { return barManager; } }
        public Bar MainMenuBar { get { return mainMenuBar; } }
        public Bar FileToolbar { get { return fileToolbar; } }
        public ParentBarItem FileMenu { get { return fileMenu; } }
        public ParentBarItem ViewMenu { get { return viewMenu; } }
        public ParentBarItem BuildMenu { get { return buildMenu; } }
        public ParentBarItem WindowMenu { get { return windowMenu; } }
        public ParentBarItem ToolsMenu { get { return toolsMenu; } }
        public ParentBarItem HelpMenu { get { return helpMenu; } }
        public DockingManager DockingManager { get { return dockingManager; } }
        public SuperToolTip SuperToolTip { get { return superToolTip; } }

        [CommandHandler(CommandNames.CloseApplication)]
        public void OnCloseApplication(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the command-line file first, so the getting-started form (on ShellShown) is only
        /// offered when no application is open.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (FileToOpen != null && OpenFile != null)
                OpenFile(this, new EventArgs<string>(FileToOpen));
            if (ShellShown != null)
                ShellShown(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private ParentBarItem NewMenu(string text)
        {
            ParentBarItem menu = new ParentBarItem(text);
            menu.Manager = barManager;
            return menu;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // kept out of components: its disposal hands the form a null MainMenuStrip, which Mono's
            // Form refuses; the strips are child controls and go with the form
            this.barManager = new BarManager(this);
            this.fileMenu = NewMenu("&File");
            this.viewMenu = NewMenu("&View");
            this.buildMenu = NewMenu("&Build");
            this.windowMenu = NewMenu("&Window");
            this.toolsMenu = NewMenu("&Tools");
            this.helpMenu = NewMenu("&Help");
            this.mainMenuBar = new Bar(this.barManager, UIExtensionSiteNames.MainMenu);
            this.mainMenuBar.BarStyle = BarStyle.IsMainMenu;
            this.mainMenuBar.Items.AddRange(new BarItem[] { this.fileMenu, this.viewMenu, this.buildMenu, this.windowMenu, this.toolsMenu, this.helpMenu });
            this.fileToolbar = new Bar(this.barManager, UIExtensionSiteNames.FileToolbar);
            this.fileToolbar.Caption = "File";
            this.barManager.Bars.Add(this.mainMenuBar);
            this.barManager.Bars.Add(this.fileToolbar);
            this.dockingManager = new DockingManager(this.components);
            this.dockingManager.HostControl = this;
            this.superToolTip = new SuperToolTip(this.components);
            this.ClientSize = new Size(1024, 700);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.WindowState = FormWindowState.Maximized;
            this.Text = "Foundations Designer";
            this.ResumeLayout(true);
        }
    }
}
