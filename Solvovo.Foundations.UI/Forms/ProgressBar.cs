using System;
using System.Drawing;
using System.Windows.Forms;

namespace Solvovo.Foundations.UI.Forms
{
    /// <summary>
    /// The splash form shown while the application is built: progress, status and Cancel.
    /// </summary>
    public class ProgressBar : Form
    {
        /// <summary>
        /// Fully qualified because this form is itself named ProgressBar.
        /// </summary>
        private readonly System.Windows.Forms.ProgressBar _bar = new System.Windows.Forms.ProgressBar();
        private readonly Label _status = new Label();
        private readonly Button _cancel = new Button();

        public event EventHandler Cancel;

        public ProgressBar()
        {
            Text = "Building";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // With no control box the form cannot be closed from its caption, so Cancel is the
            // user's only way out.
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 100);
            _status.SetBounds(10, 10, 380, 20);
            _bar.SetBounds(10, 35, 380, 20);
            _cancel.SetBounds(315, 65, 75, 25);
            _cancel.Text = "Cancel";
            _cancel.Click += delegate(object sender, EventArgs e)
            {
                // The button is never re-enabled here, so Cancel is raised at most once.
                _cancel.Enabled = false;
                if (Cancel != null)
                    Cancel(this, e);
            };
            Controls.AddRange(new Control[] { _status, _bar, _cancel });
        }

        /// <summary>
        /// Shows how far the build is.
        /// </summary>
        public void UpdateProgress(double finished, double total, string statusText)
        {
            // Clamped to 0..100 because ProgressBar.Value throws outside its range and the default
            // Maximum is 100. For example, 3 of 12 gives 25; a total of 0 or less gives 0.
            _bar.Value = total <= 0 ? 0 : (int)Math.Min(100, Math.Max(0, finished * 100 / total));
            _status.Text = statusText;
        }
    }
}
