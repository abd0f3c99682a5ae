/*
 * About dialog with two tabs: the product name and the running program's version on one, the text
 * of License.txt on the other. The constructor builds the controls first and then fills them, so
 * the labels exist before their text is set.
 */
using System.Windows.Forms;

namespace Solvovo.Foundations.UI.Forms
{
    public class AboutForm : AfForm
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private RichTextBox rtbLicense;
        private Label label2;

        /// <summary>
        /// Product and version of the running program; the licence tab shows License.txt from
        /// the program folder when one is installed.
        /// </summary>
        public AboutForm()
        {
            InitializeComponent();
            // Falls back to this assembly's version when the process has no managed entry
            // assembly.
            System.Reflection.Assembly program = System.Reflection.Assembly.GetEntryAssembly() ?? typeof(AboutForm).Assembly;
            label1.Text = "Foundations Designer";
            label2.Text = "Version " + program.GetName().Version;
            // Looked up beside the program's files rather than in the working directory, so the
            // result does not depend on where the program was started.
            string license = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "License.txt");
            rtbLicense.Text = System.IO.File.Exists(license) ? System.IO.File.ReadAllText(license) : "No licence file is installed.";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new Label();
            this.label2 = new Label();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.rtbLicense = new RichTextBox();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            this.label1.Font = new System.Drawing.Font(this.Font.FontFamily, 12F, System.Drawing.FontStyle.Bold);
            this.label1.SetBounds(10, 10, 360, 25);
            this.label2.SetBounds(10, 10, 340, 60);
            this.tabPage1.Text = "About";
            this.tabPage1.Controls.Add(this.label2);
            this.rtbLicense.Dock = DockStyle.Fill;
            this.rtbLicense.ReadOnly = true;
            this.tabPage2.Text = "Licence";
            this.tabPage2.Controls.Add(this.rtbLicense);
            this.tabControl1.SetBounds(10, 45, 370, 200);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            Button btnOk = new Button();
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.SetBounds(305, 255, 75, 25);
            this.AcceptButton = btnOk;
            this.CancelButton = btnOk;
            this.ClientSize = new System.Drawing.Size(390, 290);
            this.Controls.AddRange(new Control[] { this.label1, this.tabControl1, btnOk });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About";
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
