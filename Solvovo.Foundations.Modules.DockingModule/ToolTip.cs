using System;
using System.Drawing;
using System.Windows.Forms;

namespace Solvovo.Foundations.Modules.DockingModule
{
    /// <summary>
    /// A tooltip that raises Closed when a tip shown for a given time goes away.
    /// </summary>
    public class ToolTip : System.Windows.Forms.ToolTip
    {
        private readonly Timer _timer = new Timer();

        public event EventHandler Closed;

        public ToolTip()
        {
            _timer.Tick += delegate
            {
                _timer.Stop();
                if (Closed != null)
                    Closed(this, EventArgs.Empty);
            };
        }

        public new void Show(string text, IWin32Window window, Point point, int duration)
        {
            base.Show(text, window, point, duration);
            _timer.Interval = Math.Max(1, duration);
            _timer.Start();
        }
    }
}
