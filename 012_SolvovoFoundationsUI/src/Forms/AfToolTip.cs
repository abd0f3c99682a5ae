using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.UI.Forms
{
    public class AfToolTip : Form
    {
        private const int CS_DROPSHADOW = 0x00020000;
        private const int WS_EX_COMPOSITED = 0x02000000;
        private int _displayDuration;
        private Timer _formShownTimer;
        private Timer _fadeTimer;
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
        }

        private void _fadeTimer_Tick(object sender, EventArgs e)
        {
        }

        public string TipText
        {
            get { return ""; }
            set
            {
            }
        }

        private System.Drawing.Point GetLocation()
        {
            return System.Drawing.Point.Empty;
        }
        private void formShownTimer_Tick(object sender, EventArgs e)
        {
        }

        private void AfToolTip_Shown(object sender, EventArgs e)
        {
        }

        protected override CreateParams CreateParams
        {
            get
            {
                return null;
            }
        }

        public string HelpTopic
        {
            set
            {
            }
        }

        private void lnkInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        public bool ShouldHide
        {
            get { return true; }
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
