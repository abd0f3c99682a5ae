/*
 * Edits a non-negative whole size in a docked NumericUpDown and re-raises its ValueChanged with
 * this control as sender.
 */
using System;
using System.Windows.Forms;

namespace Solvovo.Foundations.UI.UserControls
{
    /// <summary>
    /// Edits the size of a field.
    /// </summary>
    public class ScalarSizeControl : UserControl
    {
        private readonly NumericUpDown _size = new NumericUpDown();

        public event EventHandler ValueChanged;

        public ScalarSizeControl()
        {
            _size.Maximum = int.MaxValue;
            _size.Dock = DockStyle.Fill;
            _size.ValueChanged += delegate(object sender, EventArgs e) { if (ValueChanged != null) ValueChanged(this, e); };
            Controls.Add(_size);
            Height = _size.Height;
        }

        public int ScalarSize
        {
            get { return (int)_size.Value; }
            // Negatives are clamped to 0, the spinner's default Minimum, below which NumericUpDown
            // throws. Maximum is int.MaxValue, so any int fits and the getter's cast cannot
            // overflow.
            set { _size.Value = Math.Max(0, value); }
        }
    }
}
