/*
 * Dialog for editing a BusinessObjectContext: the namespace, class and member accessibility,
 * member prefix, property accessibility, and whether getters and setters are created. The
 * constructor fills the controls from the given context, or from a new default one when none is
 * given. After OK, the caller reads a fresh context from GetContext and reads SetAsDefault. OK is
 * refused until the namespace is a dotted name; text fields select their whole text on entry and
 * are trimmed on leaving.
 */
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
            InitializeComponent();
            LoadContext(context);
        }

        /// <summary>
        /// True when the user asked to keep these settings as the defaults of new applications.
        /// </summary>
        public bool SetAsDefault { get { return chkDefault.Checked; } }

        private void LoadContext(BusinessObjectContext context)
        {
            // A null context falls back to a new BusinessObjectContext, so the form shows that
            // type's defaults.
            context = context ?? new BusinessObjectContext();
            txtNamespace.Text = context.Namespace;
            txtClassAccess.Text = context.ClassAccessibility;
            txtMemberAccess.Text = context.MemberAccessibility;
            txtMemberPrefix.Text = context.MemberPrefix;
            txtPropertyAccess.Text = context.PropertyAccessibility;
            chkGetters.Checked = context.CreateGetters;
            chkSetters.Checked = context.CreateSetters;
        }

        public BusinessObjectContext GetContext()
        {
            // Builds a new object rather than changing the one passed in, so the caller's context
            // changes only if the caller assigns the result.
            var context = new BusinessObjectContext();
            context.Namespace = txtNamespace.Text;
            context.ClassAccessibility = txtClassAccess.Text;
            context.MemberAccessibility = txtMemberAccess.Text;
            context.MemberPrefix = txtMemberPrefix.Text;
            context.PropertyAccessibility = txtPropertyAccess.Text;
            context.CreateGetters = chkGetters.Checked;
            context.CreateSetters = chkSetters.Checked;
            return context;
        }

        /// <summary>
        /// The namespace names the generated projects, so it must be a dotted C# name.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Each dot-separated part starts with a letter or underscore and continues with
            // letters, digits or underscores. Example: My.App_2 passes, while 2App, My..App, a
            // trailing dot and an empty box all fail.
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtNamespace.Text, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)*$"))
            {
                AfMessageBox.Show("Please enter a valid namespace, e.g. MyCompany.MyApplication.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The dialog stays open so the user can correct the namespace.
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
            // Rows are 28 pixels apart, and the label sits 4 pixels below its field's top so their
            // text lines up. Row 1: label at y=52, field at y=48.
            label.Location = new System.Drawing.Point(12, 24 + row * 28);
            field.Location = new System.Drawing.Point(150, 20 + row * 28);
            field.Size = new System.Drawing.Size(200, 21);
            box.Controls.Add(label);
            box.Controls.Add(field);
            // Only text boxes get the select and trim handlers; other kinds of field are placed
            // the same way but keep their own behaviour.
            if (field is TextBox)
            {
                field.Enter += TextBox_Enter;
                field.Leave += TextBox_Leave;
            }
        }

        /// <summary>
        /// Group boxes are stacked by the rows they hold: each is 24 + 28 × rows pixels high, with
        /// 6 pixels between them. So top ends at 8 + 58 + 58 + 86 + 114 = 324, and the check box,
        /// the buttons and the 390-pixel client height are placed from it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            gradientPanel1 = new AfGradientPanel();
            gbxNamespace = new GroupBox(); gbxClasses = new GroupBox(); gbxMembers = new GroupBox(); gbxProperties = new GroupBox();
            autoLabel1 = new AutoLabel(); autoLabel3 = new AutoLabel(); autoLabel6 = new AutoLabel(); autoLabel7 = new AutoLabel(); autoLabel8 = new AutoLabel();
            txtNamespace = new AfTextBox(); txtClassAccess = new AfTextBox(); txtMemberAccess = new AfTextBox(); txtMemberPrefix = new AfTextBox(); txtPropertyAccess = new AfTextBox();
            chkGetters = new CheckBoxAdv(); chkSetters = new CheckBoxAdv(); chkDefault = new CheckBoxAdv();
            btnOk = new Syncfusion.Windows.Forms.ButtonAdv(); btnCancel = new Syncfusion.Windows.Forms.ButtonAdv();
            gradientPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // group boxes, top to bottom
            // 
            int top = 8;
            foreach (var box in new[] { new { Box = gbxNamespace, Text = "Namespace", Rows = 1 }, new { Box = gbxClasses, Text = "Classes", Rows = 1 },
                new { Box = gbxMembers, Text = "Members", Rows = 2 }, new { Box = gbxProperties, Text = "Properties", Rows = 3 } })
            {
                box.Box.Text = box.Text;
                box.Box.BackColor = System.Drawing.Color.Transparent;
                box.Box.Location = new System.Drawing.Point(10, top);
                box.Box.Size = new System.Drawing.Size(370, 24 + box.Rows * 28);
                gradientPanel1.Controls.Add(box.Box);
                top += box.Box.Height + 6;
            }
            AddField(gbxNamespace, autoLabel6, txtNamespace, "Namespace:", 0);
            AddField(gbxClasses, autoLabel7, txtClassAccess, "Accessibility:", 0);
            AddField(gbxMembers, autoLabel1, txtMemberAccess, "Accessibility:", 0);
            AddField(gbxMembers, autoLabel8, txtMemberPrefix, "Prefix:", 1);
            AddField(gbxProperties, autoLabel3, txtPropertyAccess, "Accessibility:", 0);
            chkGetters.Text = "Create getters";
            chkGetters.Location = new System.Drawing.Point(150, 20 + 28);
            chkGetters.Size = new System.Drawing.Size(200, 21);
            chkSetters.Text = "Create setters";
            chkSetters.Location = new System.Drawing.Point(150, 20 + 2 * 28);
            chkSetters.Size = new System.Drawing.Size(200, 21);
            gbxProperties.Controls.Add(chkGetters);
            gbxProperties.Controls.Add(chkSetters);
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
            // BusinessObjectContextForm
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(390, top + 66);
            Controls.Add(gradientPanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BusinessObjectContextForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Business Object Options";
            gradientPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
