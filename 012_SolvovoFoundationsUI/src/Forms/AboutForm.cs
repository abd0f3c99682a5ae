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

        public AboutForm()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
