/*
 * Base form for the designer's dialogs: a Syncfusion Office2007 form with a light blue background,
 * font-based scaling, and a start position centred on its owner. Derived forms lay out their own
 * controls in their constructors, which run after this one.
 */
using System.Windows.Forms;
using Syncfusion.Windows.Forms;

namespace Solvovo.Foundations.UI.Forms
{
    public class AfForm : Office2007Form
    {
        private System.ComponentModel.IContainer components;

        public AfForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The look every dialog of the designer shares; derived forms lay out their own controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
