/*
 * Text box that shows its state by colour: light blue with a grey-blue border at rest, white with
 * a stronger blue border while it has focus, and the system control colours while disabled. The
 * constructor applies the resting look, then three event handlers switch between these states.
 */
using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.UI
{
    public class AfTextBox : TextBoxExt
    {
        private static readonly System.Drawing.Color NormalBack = System.Drawing.Color.FromArgb(234, 242, 251);
        private static readonly System.Drawing.Color NormalBorder = System.Drawing.Color.FromArgb(171, 193, 222);
        private static readonly System.Drawing.Color FocusBack = System.Drawing.Color.White;
        private static readonly System.Drawing.Color FocusBorder = System.Drawing.Color.FromArgb(98, 143, 200);

        public AfTextBox()
        {
            InitializeComponent();
            EnabledChanged += AfTextBox_EnabledChanged;
            Enter += TextBox_Enter;
            Leave += TextBox_Leave;
        }

        private void AfTextBox_EnabledChanged(object sender, System.EventArgs e)
        {
            // Leave uses the same test, so leaving a disabled box keeps the disabled colours
            // instead of the resting ones.
            BackColor = Enabled ? NormalBack : System.Drawing.SystemColors.Control;
            BorderColor = Enabled ? NormalBorder : System.Drawing.SystemColors.ControlDark;
        }

        private void TextBox_Enter(object sender, System.EventArgs e)
        {
            BackColor = FocusBack;
            BorderColor = FocusBorder;
        }

        private void TextBox_Leave(object sender, System.EventArgs e)
        {
            BackColor = Enabled ? NormalBack : System.Drawing.SystemColors.Control;
            BorderColor = Enabled ? NormalBorder : System.Drawing.SystemColors.ControlDark;
        }

        private void InitializeComponent()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            BackColor = NormalBack;
            BorderColor = NormalBorder;
        }
    }
}
