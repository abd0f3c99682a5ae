using System.Windows.Forms;
using Syncfusion.Windows.Forms;

namespace Solvovo.Foundations.UI.Forms
{
    public class AfForm : Office2007Form
    {
        private System.ComponentModel.IContainer components;

        public AfForm()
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
