using System;
using System.Windows.Forms;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.UI.UserControls;
using Solvovo.Foundations.Utilities;
using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.UI.Forms
{
    public class DatabaseContextForm : AfForm
    {
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.ButtonAdv btnCancel;
        private Syncfusion.Windows.Forms.ButtonAdv btnOk;
        private GroupBox gbxDatabase;
        private AutoLabel autoLabel3;
        private AutoLabel autoLabel4;
        private Syncfusion.Windows.Forms.FolderBrowser folderBrowser1;
        private GroupBox gbxTables;
        private AutoLabel autoLabel5;
        private AfTextBox txtTablePrefix;
        private GroupBox gbxJoins;
        private AutoLabel autoLabel6;
        private AfTextBox txtJoinPrefix;
        private AutoLabel autoLabel8;
        private AfTextBox txtJoinPKName;
        private AutoLabel autoLabel7;
        private AfTextBox txtJoinSeparator;
        private GroupBox groupBox1;
        private AutoLabel autoLabel10;
        private AfTextBox txtPKSuffix;
        private AutoLabel autoLabel11;
        private AfTextBox txtPKPrefix;
        private CheckBoxAdv chkGeneratePK;
        private AutoLabel autoLabel12;
        private ComboBoxAdv ddPKType;
        private GroupBox gbxForeignKeys;
        private AutoLabel autoLabel13;
        private AfTextBox txtFKSeparator;
        private AutoLabel autoLabel14;
        private AfTextBox txtFKPrefix;
        private GroupBox gbxStoredProcedures;
        private AutoLabel autoLabel15;
        private AfTextBox txtSPPrefix;
        private IntegerTextBox txtLogFileSize;
        private IntegerTextBox txtFileSize;
        private CheckBoxAdv chkDefault;
        private AfGradientPanel gradientPanel1;

        public DatabaseContextForm(DatabaseContext context)
        {
        }

        public bool SetAsDefault { get { return true; } }

        private void LoadContext(DatabaseContext context)
        {
        }

        public DatabaseContext GetContext()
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
