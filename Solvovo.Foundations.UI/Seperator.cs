/*
 * Paints an etched horizontal rule across the control's full width: a dark system-colour line at
 * half its height, with a light line one pixel below it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Solvovo.Foundations.UI
{
    /// <summary>
    /// A horizontal rule between groups of fields.
    /// </summary>
    public class Seperator : UserControl
    {
        public Seperator()
        {
            Height = 2;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int y = Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, y, Width, y);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, y + 1, Width, y + 1);
        }
    }
}
