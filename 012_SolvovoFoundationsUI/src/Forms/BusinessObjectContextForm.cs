using System;
using System.Windows.Forms;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.UI.UserControls;
using Solvovo.Foundations.Utilities;
using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.UI.Forms
{
    public class BusinessObjectContextForm : AfForm
    {
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.ButtonAdv btnOk;
        private Syncfusion.Windows.Forms.ButtonAdv btnCancel;
        private GroupBox gbxNamespace;
        private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel8;
        private AfTextBox txtMemberPrefix;
        private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel7;
        private AfTextBox txtClassAccess;
        private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel6;
        private AfTextBox txtNamespace;
        private System.Windows.Forms.GroupBox gbxClasses;
        private System.Windows.Forms.GroupBox gbxMembers;
        private System.Windows.Forms.GroupBox gbxProperties;
        private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel1;
        private AfTextBox txtMemberAccess;
        private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel3;
        private AfTextBox txtPropertyAccess;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkSetters;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkGetters;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkDefault;
        private AfGradientPanel gradientPanel1;

        public BusinessObjectContextForm(BusinessObjectContext context)
        {
        }

        public bool SetAsDefault { get { return true; } }

        private void LoadContext(BusinessObjectContext context)
        {
        }

        public BusinessObjectContext GetContext()
        {
            return null;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void TextBox_Enter(object sender, EventArgs e)
        {
        }

        private void TextBox_Leave(object sender, EventArgs e)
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
