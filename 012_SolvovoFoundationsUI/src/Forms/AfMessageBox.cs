using System;
using System.Windows.Forms;

namespace Solvovo.Foundations.UI.Forms
{
    public class AfMessageBox : AfForm
    {
        private MessageBoxButtons _buttons;
        private int _maxLines;
        private int _pixelsPerLine;
        private static AfMessageBox _messageBox;
        private System.ComponentModel.IContainer components;
        private AfGradientPanel afGradientPanel1;
        private PictureBox pictureBox1;
        private Syncfusion.Windows.Forms.ButtonAdv btnOk;
        private Syncfusion.Windows.Forms.ButtonAdv btnCancel;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtMessage;

        internal AfMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return DialogResult.OK;
        }

        public static DialogResult Show(string text, string caption)
        {
            return DialogResult.OK;
        }

        private void AbMessageBox_ResizeEnd(object sender, EventArgs e)
        {
        }

        private void AbMessageBox_SizeChanged(object sender, EventArgs e)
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
