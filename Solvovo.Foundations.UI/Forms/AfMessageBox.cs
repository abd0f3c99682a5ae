/*
 * Message box drawn in the designer's style. Show builds a modal box, waits for the answer and
 * then disposes of it. The constructor maps the button set to two or three buttons and their
 * labels, picks a system icon, and grows the window by whole text lines so that up to 15 lines fit
 * without scrolling; longer text gets a scroll bar. The click handlers turn the pressed button
 * back into the DialogResult that the button set implies, and LayoutButtons places the text and
 * buttons again after every size change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Solvovo.Foundations.UI.Forms
{
    public class AfMessageBox : AfForm
    {
        /// <summary>
        /// The button set decides both the labels and the DialogResult each button returns.
        /// </summary>
        private MessageBoxButtons _buttons;
        private int _maxLines;
        /// <summary>
        /// Height of one text line in pixels, taken from the text box's font.
        /// </summary>
        private int _pixelsPerLine;
        /// <summary>
        /// Holds the box only while Show waits for the answer; it is null at all other times.
        /// </summary>
        private static AfMessageBox _messageBox;
        private System.ComponentModel.IContainer components;
        private AfGradientPanel afGradientPanel1;
        private PictureBox pictureBox1;
        private Syncfusion.Windows.Forms.ButtonAdv btnOk;
        private Syncfusion.Windows.Forms.ButtonAdv btnCancel;
        private Syncfusion.Windows.Forms.ButtonAdv btnNo;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtMessage;

        /// <summary>
        /// Two buttons answer every button set: the first is OK/Yes/Retry, the second (hidden for
        /// OK alone) is Cancel/No. The text box grows with the text up to _maxLines lines.
        /// </summary>
        internal AfMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            InitializeComponent();
            _buttons = buttons;
            _maxLines = 15;
            _pixelsPerLine = txtMessage.Font.Height;
            Text = caption;
            txtMessage.Text = text;
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    pictureBox1.Image = SystemIcons.Error.ToBitmap();
                    break;
                case MessageBoxIcon.Question:
                    pictureBox1.Image = SystemIcons.Question.ToBitmap();
                    break;
                case MessageBoxIcon.Warning:
                    pictureBox1.Image = SystemIcons.Warning.ToBitmap();
                    break;
                case MessageBoxIcon.Information:
                    pictureBox1.Image = SystemIcons.Information.ToBitmap();
                    break;
            }
            // MessageBoxIcon.None matches no case, so the picture box stays empty and hidden.
            pictureBox1.Visible = pictureBox1.Image != null;
            bool yesNo = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel;
            // Traces: YesNoCancel shows Yes, No and Cancel, with No in the middle; YesNo shows Yes
            // and a second button labelled No; OKCancel shows OK and Cancel; RetryCancel and
            // AbortRetryIgnore both show Retry and Cancel.
            btnOk.Text = yesNo ? "Yes" : (buttons == MessageBoxButtons.RetryCancel || buttons == MessageBoxButtons.AbortRetryIgnore ? "Retry" : "OK");
            btnCancel.Text = buttons == MessageBoxButtons.YesNo ? "No" : "Cancel";
            btnNo.Text = "No";
            btnNo.Visible = buttons == MessageBoxButtons.YesNoCancel;
            btnCancel.Visible = buttons != MessageBoxButtons.OK;
            AcceptButton = btnOk;
            // With OK alone, the Escape key also answers OK.
            CancelButton = btnCancel.Visible ? btnCancel : btnOk;
            // Width at which the text is measured for word wrap; with the 370-pixel client width
            // the text wraps at 294 pixels.
            int width = ClientSize.Width - 76;
            // Number of wrapped lines is the measured height divided by the line height; Math.Max
            // guards against dividing by a zero font height, and null text counts as empty.
            int lines = TextRenderer.MeasureText(text ?? "", txtMessage.Font, new Size(width, 0), TextFormatFlags.WordBreak).Height / Math.Max(1, _pixelsPerLine);
            txtMessage.ScrollBars = lines > _maxLines ? ScrollBars.Vertical : ScrollBars.None;
            // The starting height fits two lines, so the window grows by (lines clamped to 2..15,
            // minus 2) line heights. Example with a 13-pixel font: 5 lines add 3 × 13 = 39 pixels,
            // while 20 lines are clamped to 15, add 169 pixels, and scroll for the rest.
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + (Math.Min(Math.Max(lines, 2), _maxLines) - 2) * _pixelsPerLine);
            // Needed when the size did not change (two lines or fewer), because then SizeChanged
            // does not fire.
            LayoutButtons();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // In YesNo this button is labelled No, so it answers No; in every other set it answers
            // Cancel.
            DialogResult = _buttons == MessageBoxButtons.YesNo ? DialogResult.No : DialogResult.Cancel;
            Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Matches the label chosen in the constructor: Yes, Retry or OK.
            if (_buttons == MessageBoxButtons.YesNo || _buttons == MessageBoxButtons.YesNoCancel)
                DialogResult = DialogResult.Yes;
            else if (_buttons == MessageBoxButtons.RetryCancel || _buttons == MessageBoxButtons.AbortRetryIgnore)
                DialogResult = DialogResult.Retry;
            else
                DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Shows the message modally and returns the button pressed.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            _messageBox = new AfMessageBox(text, caption, buttons, icon);
            try
            {
                // ShowDialog blocks until a handler sets DialogResult and closes the box; the
                // finally block disposes of it even if showing throws.
                return _messageBox.ShowDialog();
            }
            finally
            {
                _messageBox.Dispose();
                _messageBox = null;
            }
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        private void AfMessageBox_ResizeEnd(object sender, EventArgs e)
        {
            LayoutButtons();
        }

        /// <summary>
        /// ResizeEnd follows a drag by the user; SizeChanged follows each size step, including
        /// sizes set in code.
        /// </summary>
        private void AfMessageBox_SizeChanged(object sender, EventArgs e)
        {
            LayoutButtons();
        }

        /// <summary>
        /// Message beside the icon, buttons at the bottom right of the client area.
        /// </summary>
        private void LayoutButtons()
        {
            // Layout needs every control, so it is skipped while they are not yet created.
            if (btnNo == null)
                return;
            // The text box fills the area to the right of the icon column and above the button
            // row, never narrower than 50 or lower than 20 pixels.
            txtMessage.SetBounds(56, 12, Math.Max(50, ClientSize.Width - 68), Math.Max(20, ClientSize.Height - 57));
            int top = ClientSize.Height - btnOk.Height - 10;
            btnCancel.Location = new Point(ClientSize.Width - btnCancel.Width - 10, top);
            btnNo.Location = new Point(btnCancel.Left - btnNo.Width - 10, top);
            // Buttons are placed right to left, 10 pixels apart: Cancel at the right edge, No to
            // its left, and OK to the left of the rightmost visible one. With OK alone, OK takes
            // the right edge because the others are hidden.
            int right = _buttons == MessageBoxButtons.YesNoCancel ? btnNo.Left : _buttons != MessageBoxButtons.OK ? btnCancel.Left : ClientSize.Width;
            btnOk.Location = new Point(right - btnOk.Width - 10, top);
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
            this.pictureBox1 = new PictureBox();
            this.txtMessage = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.btnOk = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnCancel = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnNo = new Syncfusion.Windows.Forms.ButtonAdv();
            this.afGradientPanel1.SuspendLayout();
            this.SuspendLayout();
            this.pictureBox1.SetBounds(12, 12, 32, 32);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.txtMessage.Multiline = true;
            this.txtMessage.ReadOnly = true;
            this.txtMessage.BorderStyle = BorderStyle.None;
            this.txtMessage.BackColor = Color.White;
            this.txtMessage.TabStop = false;
            this.afGradientPanel1.Dock = DockStyle.Fill;
            this.afGradientPanel1.Controls.Add(this.pictureBox1);
            this.afGradientPanel1.Controls.Add(this.txtMessage);
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.afGradientPanel1.Controls.Add(this.btnOk);
            this.afGradientPanel1.Controls.Add(this.btnCancel);
            this.btnNo.Size = new Size(75, 25);
            this.btnNo.Click += new EventHandler(this.btnNo_Click);
            this.afGradientPanel1.Controls.Add(this.btnNo);
            this.ClientSize = new Size(370, 2 * this.txtMessage.Font.Height + 71);
            this.Controls.Add(this.afGradientPanel1);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ResizeEnd += new EventHandler(this.AfMessageBox_ResizeEnd);
            this.SizeChanged += new EventHandler(this.AfMessageBox_SizeChanged);
            this.afGradientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
