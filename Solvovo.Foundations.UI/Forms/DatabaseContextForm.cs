/*
 * Dialog for editing a DatabaseContext: file sizes and the naming of tables, primary keys, foreign
 * keys, join tables and stored procedures. The constructor keeps the given context, or a new
 * default one when none is given, and fills the controls from it. GetContext builds a new context
 * from the controls and copies the values the form does not show from the kept one. OK is refused
 * until both file sizes are at least 1; the layout stacks six group boxes by their row counts.
 */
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

        /// <summary>
        /// The loaded context; GetContext takes the script file prefixes and a fallback key type
        /// from it.
        /// </summary>
        private DatabaseContext _context;

        public DatabaseContextForm(DatabaseContext context)
        {
            InitializeComponent();
            LoadContext(context);
        }

        /// <summary>
        /// True when the user asked to keep these settings as the defaults of new applications.
        /// </summary>
        public bool SetAsDefault { get { return chkDefault.Checked; } }

        private void LoadContext(DatabaseContext context)
        {
            // Kept as a field because GetContext needs values that the controls do not hold.
            _context = context ?? new DatabaseContext();
            txtFileSize.IntegerValue = _context.DatabaseFileSize;
            txtLogFileSize.IntegerValue = _context.DatabaseLogFileSize;
            txtTablePrefix.Text = _context.TablePrefix;
            txtJoinPrefix.Text = _context.JoinTablePrefix;
            txtJoinSeparator.Text = _context.JoinTableSeparator;
            txtJoinPKName.Text = _context.JoinTablePkName;
            txtPKPrefix.Text = _context.PrimaryKeyPrefix;
            txtPKSuffix.Text = _context.PrimaryKeySuffix;
            chkGeneratePK.Checked = _context.GeneratePrimaryKey;
            // The list holds the ScalarType values added in InitializeComponent and allows only
            // those, since its style is DropDownList.
            ddPKType.SelectedItem = _context.PrimaryKeyScalarType;
            txtFKPrefix.Text = _context.ForeignKeyNamePrefix;
            txtFKSeparator.Text = _context.ForeignKeyNameSeparator;
            txtSPPrefix.Text = _context.StoredProcedurePrefix;
        }

        /// <summary>
        /// A new DatabaseContext from the controls; the script file prefixes, which the form does
        /// not show, are kept from the loaded context.
        /// </summary>
        public DatabaseContext GetContext()
        {
            var context = new DatabaseContext();
            context.DatabaseFileSize = (int)txtFileSize.IntegerValue;
            context.DatabaseLogFileSize = (int)txtLogFileSize.IntegerValue;
            context.TablePrefix = txtTablePrefix.Text;
            context.JoinTablePrefix = txtJoinPrefix.Text;
            context.JoinTableSeparator = txtJoinSeparator.Text;
            context.JoinTablePkName = txtJoinPKName.Text;
            context.PrimaryKeyPrefix = txtPKPrefix.Text;
            context.PrimaryKeySuffix = txtPKSuffix.Text;
            context.GeneratePrimaryKey = chkGeneratePK.Checked;
            // With no item selected, the loaded key type is kept, so the value is never left
            // unset.
            context.PrimaryKeyScalarType = ddPKType.SelectedItem == null ? _context.PrimaryKeyScalarType : (ScalarType)ddPKType.SelectedItem;
            context.ForeignKeyNamePrefix = txtFKPrefix.Text;
            context.ForeignKeyNameSeparator = txtFKSeparator.Text;
            context.StoredProcedurePrefix = txtSPPrefix.Text;
            // These two prefixes are not edited here and pass through unchanged from the loaded
            // context.
            context.SqlDatabaseCreateFilePrefix = _context.SqlDatabaseCreateFilePrefix;
            context.SqlDatabaseCreateDbObjectsFilePrefix = _context.SqlDatabaseCreateDbObjectsFilePrefix;
            return context;
        }

        /// <summary>
        /// The database and log files need a size of at least one MB.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Zero or negative sizes are refused, and the message box leaves the dialog open for a
            // correction.
            if (txtFileSize.IntegerValue < 1 || txtLogFileSize.IntegerValue < 1)
            {
                AfMessageBox.Show("The database and log file sizes must be at least 1 MB.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Selecting all on entry lets typing replace the whole value.
        /// </summary>
        private void TextBox_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Trims on leaving so stray spaces do not reach the context.
        /// </summary>
        private void TextBox_Leave(object sender, EventArgs e)
        {
            ((TextBox)sender).Text = ((TextBox)sender).Text.Trim();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places a label and its field on a group box row.
        /// </summary>
        private void AddField(GroupBox box, AutoLabel label, Control field, string text, int row)
        {
            label.Text = text;
            // Rows are 28 pixels apart, with each label 4 pixels lower than its field; row 2 puts
            // the label at y=80 and the field at y=76.
            label.Location = new System.Drawing.Point(12, 24 + row * 28);
            field.Location = new System.Drawing.Point(150, 20 + row * 28);
            field.Size = new System.Drawing.Size(200, 21);
            box.Controls.Add(label);
            box.Controls.Add(field);
            // The integer boxes and the key type list are placed here too; only fields that are
            // text boxes get the select and trim handlers.
            if (field is TextBox)
            {
                field.Enter += TextBox_Enter;
                field.Leave += TextBox_Leave;
            }
        }

        /// <summary>
        /// Six group boxes with 2, 1, 4, 2, 3 and 1 rows are 80, 52, 136, 80, 108 and 52 pixels
        /// high, with 6 pixels between them. So top ends at 8 + 508 + 36 = 552, and the client area
        /// is 552 + 66 = 618 pixels high.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            gradientPanel1 = new AfGradientPanel();
            gbxDatabase = new GroupBox(); gbxTables = new GroupBox(); gbxJoins = new GroupBox(); groupBox1 = new GroupBox();
            gbxForeignKeys = new GroupBox(); gbxStoredProcedures = new GroupBox();
            autoLabel3 = new AutoLabel(); autoLabel4 = new AutoLabel(); autoLabel5 = new AutoLabel(); autoLabel6 = new AutoLabel();
            autoLabel7 = new AutoLabel(); autoLabel8 = new AutoLabel(); autoLabel10 = new AutoLabel(); autoLabel11 = new AutoLabel();
            autoLabel12 = new AutoLabel(); autoLabel13 = new AutoLabel(); autoLabel14 = new AutoLabel(); autoLabel15 = new AutoLabel();
            txtFileSize = new IntegerTextBox(); txtLogFileSize = new IntegerTextBox();
            txtTablePrefix = new AfTextBox(); txtJoinPrefix = new AfTextBox(); txtJoinSeparator = new AfTextBox(); txtJoinPKName = new AfTextBox();
            txtPKPrefix = new AfTextBox(); txtPKSuffix = new AfTextBox(); txtFKPrefix = new AfTextBox(); txtFKSeparator = new AfTextBox(); txtSPPrefix = new AfTextBox();
            chkGeneratePK = new CheckBoxAdv(); ddPKType = new ComboBoxAdv(); chkDefault = new CheckBoxAdv();
            btnOk = new Syncfusion.Windows.Forms.ButtonAdv(); btnCancel = new Syncfusion.Windows.Forms.ButtonAdv();
            gradientPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // group boxes, top to bottom
            // 
            int top = 8;
            foreach (var box in new[] { new { Box = gbxDatabase, Text = "Database", Rows = 2 }, new { Box = gbxTables, Text = "Tables", Rows = 1 },
                new { Box = groupBox1, Text = "Primary Keys", Rows = 4 }, new { Box = gbxForeignKeys, Text = "Foreign Keys", Rows = 2 },
                new { Box = gbxJoins, Text = "Join Tables", Rows = 3 }, new { Box = gbxStoredProcedures, Text = "Stored Procedures", Rows = 1 } })
            {
                box.Box.Text = box.Text;
                box.Box.BackColor = System.Drawing.Color.Transparent;
                box.Box.Location = new System.Drawing.Point(10, top);
                box.Box.Size = new System.Drawing.Size(370, 24 + box.Rows * 28);
                gradientPanel1.Controls.Add(box.Box);
                top += box.Box.Height + 6;
            }
            AddField(gbxDatabase, autoLabel3, txtFileSize, "Database file size (MB):", 0);
            AddField(gbxDatabase, autoLabel4, txtLogFileSize, "Log file size (MB):", 1);
            AddField(gbxTables, autoLabel5, txtTablePrefix, "Table prefix:", 0);
            AddField(groupBox1, autoLabel11, txtPKPrefix, "Prefix:", 0);
            AddField(groupBox1, autoLabel10, txtPKSuffix, "Suffix:", 1);
            AddField(groupBox1, autoLabel12, ddPKType, "Type:", 2);
            chkGeneratePK.Text = "Generate a primary key";
            chkGeneratePK.Location = new System.Drawing.Point(150, 20 + 3 * 28);
            chkGeneratePK.Size = new System.Drawing.Size(200, 21);
            groupBox1.Controls.Add(chkGeneratePK);
            ddPKType.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (ScalarType scalarType in Enum.GetValues(typeof(ScalarType)))
                ddPKType.Items.Add(scalarType);
            AddField(gbxForeignKeys, autoLabel14, txtFKPrefix, "Name prefix:", 0);
            AddField(gbxForeignKeys, autoLabel13, txtFKSeparator, "Name separator:", 1);
            AddField(gbxJoins, autoLabel6, txtJoinPrefix, "Prefix:", 0);
            AddField(gbxJoins, autoLabel7, txtJoinSeparator, "Separator:", 1);
            AddField(gbxJoins, autoLabel8, txtJoinPKName, "Primary key name:", 2);
            AddField(gbxStoredProcedures, autoLabel15, txtSPPrefix, "Prefix:", 0);
            // 
            // chkDefault, btnOk, btnCancel
            // 
            chkDefault.Text = "Use as default for new applications";
            chkDefault.BackColor = System.Drawing.Color.Transparent;
            chkDefault.Location = new System.Drawing.Point(12, top + 4);
            chkDefault.Size = new System.Drawing.Size(220, 21);
            btnOk.Text = "&OK";
            btnOk.Location = new System.Drawing.Point(224, top + 34);
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.Click += btnOk_Click;
            btnCancel.Text = "Cancel";
            btnCancel.CausesValidation = false;
            btnCancel.Location = new System.Drawing.Point(305, top + 34);
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.Click += btnCancel_Click;
            gradientPanel1.Controls.Add(chkDefault);
            gradientPanel1.Controls.Add(btnOk);
            gradientPanel1.Controls.Add(btnCancel);
            gradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(223, 233, 244), System.Drawing.Color.FromArgb(195, 217, 240));
            gradientPanel1.Dock = DockStyle.Fill;
            // 
            // DatabaseContextForm
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(390, top + 66);
            Controls.Add(gradientPanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DatabaseContextForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Database Options";
            gradientPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
