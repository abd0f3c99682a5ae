/*
 * Records which of three start actions the user picked: each button's Click handler calls Choose,
 * which stores the pick for Choice, sets DialogResult and closes the form, while OnLoad positions
 * the form over its owner when it has one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;

namespace Solvovo.Foundations.UI.Forms
{
    /// <summary>
    /// What the user chose on the getting-started form.
    /// </summary>
    public enum GettingStartedChoice
    {
        None,
        NewApplication,
        OpenFile
    }

    /// <summary>
    /// Shown when the designer starts: begin a new application or open an application file.
    /// Closing it without a choice leaves Choice at None.
    /// </summary>
    public class GettingStarted : AfForm
    {
        private GettingStartedChoice _choice = GettingStartedChoice.None;
        private Label lblWelcome;
        private ButtonAdv btnNewApplication;
        private ButtonAdv btnOpenFile;
        private ButtonAdv btnClose;

        public GettingStarted()
        {
            InitializeComponent();
        }

        public GettingStartedChoice Choice
        {
            get { return _choice; }
        }

        private void Choose(GettingStartedChoice choice)
        {
            _choice = choice;
            // The Close button and the Escape key (through CancelButton) pass None and give
            // Cancel; either of the other two choices gives OK.
            DialogResult = choice == GettingStartedChoice.None ? DialogResult.Cancel : DialogResult.OK;
            // out of sight before Closed runs the chosen command
            Hide();
            Close();
        }

        /// <summary>
        /// Shown without a dialog loop, so it is centred over its owner here.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // With no owner the form keeps its default position; otherwise an owner 800 wide at
            // Left 100 with a form 340 wide gives Left 100 + (800 - 340) / 2 = 330.
            if (Owner != null)
                Location = new Point(Owner.Left + (Owner.Width - Width) / 2, Owner.Top + (Owner.Height - Height) / 2);
        }

        private void InitializeComponent()
        {
            this.lblWelcome = new Label();
            this.btnNewApplication = new ButtonAdv();
            this.btnOpenFile = new ButtonAdv();
            this.btnClose = new ButtonAdv();
            this.SuspendLayout();
            this.lblWelcome.SetBounds(20, 15, 300, 40);
            this.lblWelcome.Text = "Start by creating a new application or by opening an application file.";
            this.btnNewApplication.SetBounds(20, 65, 300, 32);
            this.btnNewApplication.Text = "New application...";
            this.btnNewApplication.Click += delegate { Choose(GettingStartedChoice.NewApplication); };
            this.btnOpenFile.SetBounds(20, 105, 300, 32);
            this.btnOpenFile.Text = "Open a file...";
            this.btnOpenFile.Click += delegate { Choose(GettingStartedChoice.OpenFile); };
            this.btnClose.SetBounds(245, 150, 75, 25);
            this.btnClose.Text = "Close";
            this.btnClose.Click += delegate { Choose(GettingStartedChoice.None); };
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(340, 190);
            this.Controls.AddRange(new Control[] { this.lblWelcome, this.btnNewApplication, this.btnOpenFile, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Getting Started";
            this.ResumeLayout(false);
        }
    }
}
