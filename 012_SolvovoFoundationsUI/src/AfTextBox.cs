using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.UI
{
    public class AfTextBox : TextBoxExt
    {
        public AfTextBox()
        {
        }

        private void AbTextBox_EnabledChanged(object sender, System.EventArgs e)
        {
        }

        private void TextBox_Enter(object sender, System.EventArgs e)
        {
        }

        private void TextBox_Leave(object sender, System.EventArgs e)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
