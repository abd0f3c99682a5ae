/*
 * Borderless, top-most tip window with rounded corners and a drop shadow; it appears near the
 * cursor without taking focus. ShowTip creates and shows one unless the context service reports
 * its key as hidden, and when the tip closes it records the key as hidden if the user ticked the
 * check box. After 6 seconds the tip starts fading by a tenth of full opacity every 50 ms and
 * closes once nearly transparent. Moving the cursor onto the tip restores full opacity and
 * restarts the 6-second wait.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.UI.Forms
{
    public class AfToolTip : Form
    {
        /// <summary>
        /// Window class style that asks Windows to draw a drop shadow under the window.
        /// </summary>
        private const int CS_DROPSHADOW = 0x00020000;
        /// <summary>
        /// Extended style that paints the window and its children in one double-buffered pass,
        /// which keeps the fade free of flicker.
        /// </summary>
        private const int WS_EX_COMPOSITED = 0x02000000;
        /// <summary>
        /// Milliseconds the tip stays fully visible before the fade starts.
        /// </summary>
        private int _displayDuration;
        private Timer _formShownTimer;
        private Timer _fadeTimer;
        /// <summary>
        /// Opacity removed on each fade tick; at 0.1 every 50 ms, a full fade takes about half a
        /// second.
        /// </summary>
        private double fadeRate;
        private string _helpTopic;
        private bool _fadeOut;
        private System.ComponentModel.IContainer components;
        private AfGradientPanel afGradientPanel1;
        private CheckBoxAdv chkShow;
        private LinkLabel lnkInfo;
        private Panel panel1;
        private Label lblText;

        [System.Runtime.InteropServices.DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect,
            int nTopRect,
            int nRightRect,
            int nBottomRect,
            int nWidthEllipse,
            int nHeightEllipse
        );

        public AfToolTip()
        {
            InitializeComponent();
            _displayDuration = 6000;
            fadeRate = 0.1;
            _formShownTimer = new Timer(components);
            _formShownTimer.Interval = _displayDuration;
            _formShownTimer.Tick += new EventHandler(formShownTimer_Tick);
            _fadeTimer = new Timer(components);
            _fadeTimer.Interval = 50;
            _fadeTimer.Tick += new EventHandler(_fadeTimer_Tick);
            // Hides the More link until a help topic is given.
            HelpTopic = null;
        }

        /// <summary>
        /// Shows the tip for <paramref name="key"/> unless the user hid it; when the user ticks
        /// "don't show again" the key is hidden in the context service. Returns the shown tip or null.
        /// </summary>
        public static AfToolTip ShowTip(Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services.IContextService contextService, string key, string text)
        {
            // With a null context service the tip is shown every time and no key is ever stored.
            if (contextService != null && contextService.IsToolTipHidden(key))
                return null;
            AfToolTip tip = new AfToolTip();
            tip.TipText = text;
            // The handler captures tip and key, so the check box is read at closing, after the
            // user has had the chance to tick it.
            tip.FormClosed += delegate
            {
                if (contextService != null && tip.ShouldHide)
                    contextService.HideToolTip(key);
            };
            // Non-modal: Show returns at once, and ShowWithoutActivation leaves focus where it
            // was.
            tip.Show();
            return tip;
        }

        private void _fadeTimer_Tick(object sender, EventArgs e)
        {
            // A cursor over the tip stops the fade at once, restores full opacity and starts the
            // display wait again.
            if (Bounds.Contains(Cursor.Position))
            {
                Opacity = 1;
                _fadeOut = false;
                _fadeTimer.Stop();
                _formShownTimer.Start();
                return;
            }
            // Example: from 1.0, about ten ticks bring the opacity to 0.05 or below, and the tip
            // closes.
            Opacity -= fadeRate;
            if (Opacity <= 0.05)
            {
                _fadeTimer.Stop();
                Close();
            }
        }

        public string TipText
        {
            get { return lblText.Text; }
            set
            {
                lblText.Text = value;
                System.Drawing.Size text = TextRenderer.MeasureText(value ?? "", lblText.Font, new System.Drawing.Size(300, 0), TextFormatFlags.WordBreak);
                // Text wraps at 300 pixels. The window is at least 220 pixels wide, with 24 pixels
                // of margin each way plus the 26-pixel bottom bar. Example: text measuring 180×30
                // gives a 220×80 client area.
                ClientSize = new System.Drawing.Size(Math.Max(220, text.Width + 24), text.Height + panel1.Height + 24);
            }
        }

        /// <summary>
        /// Below and right of the cursor, moved back inside the screen's working area.
        /// </summary>
        private System.Drawing.Point GetLocation()
        {
            System.Drawing.Point cursor = Cursor.Position;
            System.Drawing.Rectangle area = Screen.FromPoint(cursor).WorkingArea;
            // x starts 16 pixels right of the cursor and is clamped so the window stays between
            // the working area's left and right edges.
            int x = Math.Max(area.Left, Math.Min(cursor.X + 16, area.Right - Width));
            int y = cursor.Y + 20;
            // When there is no room below the cursor, the tip goes 4 pixels above it, but never
            // above the working area's top.
            if (y + Height > area.Bottom)
                y = Math.Max(area.Top, cursor.Y - Height - 4);
            return new System.Drawing.Point(x, y);
        }

        private void formShownTimer_Tick(object sender, EventArgs e)
        {
            // While the cursor rests on the tip, the timer keeps ticking and the tip stays.
            if (Bounds.Contains(Cursor.Position))
                return;
            _formShownTimer.Stop();
            _fadeOut = true;
            _fadeTimer.Start();
        }

        private void AfToolTip_Shown(object sender, EventArgs e)
        {
            // Placed on Shown, after TipText has sized the window, so the clamping uses the final
            // size.
            Location = GetLocation();
            using (GraphicsPath path = new GraphicsPath())
            {
                // Each corner is an arc of a 12-pixel circle, traced clockwise from the top-left;
                // the -1 keeps the right and bottom arcs inside the window.
                int r = 12;
                path.AddArc(0, 0, r, r, 180, 90);
                path.AddArc(Width - r - 1, 0, r, r, 270, 90);
                path.AddArc(Width - r - 1, Height - r - 1, r, r, 0, 90);
                path.AddArc(0, Height - r - 1, r, r, 90, 90);
                path.CloseFigure();
                Region = new System.Drawing.Region(path);
            }
            // The display wait starts only once the tip is on screen.
            _formShownTimer.Start();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Combined with |= so the base class's styles stay set.
                cp.ClassStyle |= CS_DROPSHADOW;
                cp.ExStyle |= WS_EX_COMPOSITED;
                return cp;
            }
        }

        protected override bool ShowWithoutActivation
        {
            // Keeps focus in the window the user is working in when the tip appears.
            get { return true; }
        }

        /// <summary>
        /// A help file, page or address; the "more information" link is shown only when one is set.
        /// </summary>
        public string HelpTopic
        {
            set
            {
                _helpTopic = value;
                lnkInfo.Visible = !string.IsNullOrEmpty(value);
            }
        }

        private void lnkInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The topic is handed to the shell to open; any failure is reported in a message
                // box.
                System.Diagnostics.Process.Start(_helpTopic);
            }
            catch (Exception ex)
            {
                AfMessageBox.Show("The help topic could not be opened: " + ex.Message, "Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// True when the user ticked "don't show this again".
        /// </summary>
        public bool ShouldHide
        {
            // Read by ShowTip's close handler.
            get { return chkShow.Checked; }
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
            this.afGradientPanel1 = new AfGradientPanel();
            this.lblText = new Label();
            this.panel1 = new Panel();
            this.chkShow = new CheckBoxAdv();
            this.lnkInfo = new LinkLabel();
            this.afGradientPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.lblText.Dock = DockStyle.Fill;
            this.lblText.Padding = new Padding(8, 8, 8, 0);
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.chkShow.Text = "Don't show this again";
            this.chkShow.Dock = DockStyle.Left;
            this.chkShow.Width = 150;
            this.chkShow.BackColor = System.Drawing.Color.Transparent;
            this.lnkInfo.Text = "More...";
            this.lnkInfo.Dock = DockStyle.Right;
            this.lnkInfo.Width = 60;
            this.lnkInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkInfo.BackColor = System.Drawing.Color.Transparent;
            this.lnkInfo.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkInfo_LinkClicked);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Height = 26;
            this.panel1.Padding = new Padding(6, 0, 6, 2);
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.chkShow);
            this.panel1.Controls.Add(this.lnkInfo);
            this.afGradientPanel1.Dock = DockStyle.Fill;
            this.afGradientPanel1.BorderStyle = BorderStyle.FixedSingle;
            this.afGradientPanel1.Controls.Add(this.lblText);
            this.afGradientPanel1.Controls.Add(this.panel1);
            this.ClientSize = new System.Drawing.Size(240, 90);
            this.Controls.Add(this.afGradientPanel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.Shown += new EventHandler(this.AfToolTip_Shown);
            this.panel1.ResumeLayout(false);
            this.afGradientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
