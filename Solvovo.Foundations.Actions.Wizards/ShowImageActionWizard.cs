/*
 * Runs a one-page dialog where the user names a show-image action and picks an image file. The
 * name is checked by the name validation service each time focus leaves its box. Finish checks
 * that the file exists, copies it into the workspace folder from the context service and points
 * the location box at the copy. SaveActionConfiguration and LoadActionConfiguration move the raw
 * text of both boxes to and from XML through ContextPersister, so a save made after Finish records
 * the workspace path.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.UI.Forms;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;

namespace Solvovo.Foundations.Actions.Wizards
{
    public partial class ShowImageActionWizard : AfForm, IActionWizard
    {
        /// <summary>
        /// Read only on Finish, for the workspace folder path that copied images go to.
        /// </summary>
        IContextService _contextService;
        private readonly INameValidationService _nameValidationService;
        /// <summary>
        /// Passed to CheckNewName along with its current name, so the new name is checked against
        /// this action.
        /// </summary>
        private readonly FoundationAction _ownerAction;

        /// <summary>
        /// The services are stored before InitializeComponent, and WireEvents runs after it,
        /// because the handlers need the controls to exist.
        /// </summary>
        public ShowImageActionWizard(IContextService contextService, INameValidationService nameValidationService, FoundationAction ownerAction)
        {
            _contextService = contextService;
            _nameValidationService = nameValidationService;
            _ownerAction = ownerAction;

            InitializeComponent();
            WireEvents();

            // The designer leaves "openFileDialog1" as the file name, which would otherwise show
            // up prefilled in the dialog.
            openFileDialog1.FileName = string.Empty;
            // Each entry is a display text and a semicolon-separated pattern list, joined by a
            // bar; the image entry comes first, so it is the one selected when the dialog opens.
            openFileDialog1.Filter = "Images (*.png, *.gif, *.jpg)|*.png;*.gif;*.jpg|All Files (*.*)|*.*";
            // Puts the process's current directory back after the dialog closes, so relative paths
            // resolved elsewhere are not shifted by browsing.
            openFileDialog1.RestoreDirectory = true;

            // The wizard has a single page and ends through Finish, so Next stays off.
            wizardControlScreen1.NextEnabled = false;
            // Cancel must not trigger the name check; otherwise a blank or clashing name would
            // keep focus in the box and block closing.
            wizardControl1.CancelButton.CausesValidation = false;
        }

        /// <summary>
        /// The Finish and Cancel clicks are attached in InitializeComponent, not here.
        /// </summary>
        private void WireEvents()
        {
            txtActionName.Validating += txtActionName_Validating;
            btnBrowse.Click += btnBrowse_Click;
        }

        /// <summary>
        /// Fails and shows a message when the path is empty, holds characters a path cannot, or
        /// no file exists there.
        /// </summary>
        private bool ValidateImageLocation()
        {
            FileInfo imageFile = null;
            // FileInfo throws on an empty string or on characters a path cannot hold, so both are
            // filtered first; "a|b.png" leaves imageFile null and shows the message instead of
            // throwing.
            if (!string.IsNullOrEmpty(txtImageLocation.Text) && txtImageLocation.Text.IndexOfAny(Path.GetInvalidPathChars()) < 0)
            {
                imageFile = new FileInfo(txtImageLocation.Text);
            }
            
            // Exists is also false when the path names a folder, so a folder counts as no file.
            if (imageFile == null || !imageFile.Exists)
            {
                lblImageLocation.Text = "Please choose a file.";
                lblImageLocation.Visible = true;
                return false;
            }

            lblImageLocation.Visible = false;
            return true;
        }

        private void txtActionName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // This result is used only when the name is not blank.
            var nameError = _nameValidationService.CheckNewName(_ownerAction.Name, txtActionName.Text, _ownerAction);

            // Names of only whitespace count as empty.
            if (txtActionName.Text.Trim().Length == 0)
            {
                // Cancelling keeps focus in the name box until the name passes.
                e.Cancel = true;
                lblActionName.Text = "Please give the Action a name.";
                lblActionName.Visible = true;
            }
            else if (nameError.HasError)
            {
                e.Cancel = true;
                lblActionName.Text = nameError.Message;
                lblActionName.Visible = true;
            }
            else
                lblActionName.Visible = false;
        }

        /// <summary>
        /// Raw box text, untrimmed and unchecked; setting it does not run the name check.
        /// </summary>
        public string ActionName
        {
            get { return txtActionName.Text; }
            set { txtActionName.Text = value; }
        }
        /// <summary>
        /// The IActionWizard member that hands callers this form itself.
        /// </summary>
        public Form WizardForm { get { return this; } }

        /// <summary>
        /// Stores the raw text of both boxes without checking it.
        /// </summary>
        public XmlDocument SaveActionConfiguration()
        {
            // The context's ImageName field is filled from the action name box.
            var context = new ShowImageActionContext 
            { 
                ImageName = this.txtActionName.Text, 
                ImageLocation = this.txtImageLocation.Text 
            };

            return ContextPersister.PersistShowImageContext(context);
        }

        public void LoadActionConfiguration(XmlDocument configuration)
        {
            // No checks run on load, so both error labels stay hidden until the user edits or
            // presses Finish.
            ShowImageActionContext context = ContextPersister.LoadShowImageContext(configuration);

            txtActionName.Text = context.ImageName;
            txtImageLocation.Text = context.ImageLocation;
        }

        /// <summary>
        /// A missing file returns early, leaving the dialog open with the location message shown.
        /// </summary>
        private void wizardControl1_FinishButton_Click(object sender, EventArgs e)
        {
            var isValidationOk = ValidateImageLocation();

            if (!isValidationOk)
                return;

            FileInfo imageFile = new FileInfo(txtImageLocation.Text);
            // The file name is appended to the workspace path as is, so the path must end with a
            // separator: "C:\Space\" plus "logo.png" gives "C:\Space\logo.png".
            string appSpaceLocation = _contextService.AppSpace.AppSpacePath + imageFile.Name;
            // Copying is skipped when the chosen file already is the workspace copy, because a
            // file cannot be copied onto itself.
            if (imageFile.Exists && imageFile.FullName != appSpaceLocation)
            {
                // An existing workspace file with the same name is overwritten.
                imageFile.CopyTo(appSpaceLocation, true);
                // Points the box at the copy, so a later SaveActionConfiguration stores the
                // workspace path instead of the original one.
                txtImageLocation.Text = appSpaceLocation;
            }

            // Gives OK as the form's result before it closes, so the code that opened the dialog
            // can tell Finish from Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The Cancel button also carries DialogResult.Cancel from the designer, so the result is
        /// Cancel either way.
        /// </summary>
        private void wizardControl1_CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Blocks until the user picks a file or cancels.
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                // A cancelled dialog leaves the previous path in place.
                txtImageLocation.Text = openFileDialog1.FileName;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the wizard page created with it, so it is disposed here with the
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            wizardControl1 = new Syncfusion.Windows.Forms.Tools.WizardControl();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            wizardControlScreen1 = new Syncfusion.Windows.Forms.Tools.WizardControlPage(components);
            afGradientPanel1 = new Solvovo.Foundations.UI.AfGradientPanel();
            lblImageLocation = new System.Windows.Forms.Label();
            lblActionName = new System.Windows.Forms.Label();
            btnBrowse = new System.Windows.Forms.Button();
            autoLabel1 = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            txtImageLocation = new Solvovo.Foundations.UI.AfTextBox();
            lblImageName = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            txtActionName = new Solvovo.Foundations.UI.AfTextBox();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

            ((System.ComponentModel.ISupportInitialize)(wizardControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(wizardControl1.GridBagLayout)).BeginInit();
            wizardControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gradientPanel1)).BeginInit();
            gradientPanel1.SuspendLayout();
            wizardContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(wizardControlScreen1)).BeginInit();
            wizardControlScreen1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(afGradientPanel1)).BeginInit();
            afGradientPanel1.SuspendLayout();
            SuspendLayout();
            wizardControl1.BackButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            wizardControl1.BackButton.Location = new Point(745, 598);
            wizardControl1.BackButton.Name = "backButton";
            wizardControl1.BackButton.Text = "<< &Back";
            wizardControl1.BackButton.Visible = false;
            wizardControl1.BackColor = ColorTranslator.FromHtml("#C6DBF0");
            wizardControl1.Banner = pictureBox1;
            wizardControl1.BannerPanel = gradientPanel1;
            wizardControl1.CancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            wizardControl1.CancelButton.CausesValidation = false;
            wizardControl1.CancelButton.DialogResult = DialogResult.Cancel;
            wizardControl1.CancelButton.Location = new Point(830, 598);
            wizardControl1.CancelButton.Name = "cancelButton";
            wizardControl1.CancelButton.Text = "Cancel";
            wizardControl1.CancelButton.Click += wizardControl1_CancelButton_Click;
            wizardControl1.Controls.Add(wizardContainer1);
            wizardControl1.Controls.Add(gradientPanel1);
            wizardControl1.Description = label2;
            wizardControl1.Dock = DockStyle.Fill;
            wizardControl1.FinishButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            wizardControl1.FinishButton.Location = new Point(910, 598);
            wizardControl1.FinishButton.Name = "finishButton";
            wizardControl1.FinishButton.Text = "&Finish";
            wizardControl1.FinishButton.Click += wizardControl1_FinishButton_Click;
            wizardControl1.GridBagLayout.ContainerControl = wizardControl1;
            wizardControl1.HelpButton.Location = new Point(821, 493);
            wizardControl1.HelpButton.Name = "helpButton";
            wizardControl1.HelpButton.Text = "Help";
            wizardControl1.HelpButton.Visible = false;
            wizardControl1.Location = new Point(0, 0);
            wizardControl1.Name = "wizardControl1";
            wizardControl1.NextButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            wizardControl1.NextButton.Location = new Point(825, 598);
            wizardControl1.NextButton.Name = "nextButton";
            wizardControl1.NextButton.Text = "&Next >>";
            wizardControl1.NextButton.Visible = false;
            wizardControl1.SelectedWizardPage = wizardControlScreen1;
            wizardControl1.Size = new Size(990, 626);
            wizardControl1.TabIndex = 0;
            wizardControl1.Title = label1;
            wizardControl1.WizardPageContainer = wizardContainer1;
            wizardControl1.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
            wizardControlScreen1};
            pictureBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            pictureBox1.Location = new Point(919, 4);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(61, 61);
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            gradientPanel1.BackColor = ColorTranslator.FromHtml("#C6DBF0");
            gradientPanel1.BorderColor = Color.Black;
            gradientPanel1.BorderStyle = BorderStyle.None;
            gradientPanel1.Controls.Add(pictureBox1);
            gradientPanel1.Controls.Add(label1);
            gradientPanel1.Controls.Add(label2);
            gradientPanel1.Location = new Point(0, 0);
            gradientPanel1.Name = "gradientPanel1";
            gradientPanel1.Size = new Size(990, 70);
            gradientPanel1.TabIndex = 11;
            label1.Anchor = AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            label1.Location = new Point(10, 10);
            label1.Name = "label1";
            label1.Size = new Size(208, 13);
            label1.TabIndex = 1;
            label1.Text = "This is the title of the Wizard Page.";
            label2.Anchor = AnchorStyles.Left;
            label2.Location = new Point(20, 30);
            label2.Name = "label2";
            label2.Size = new Size(210, 15);
            label2.TabIndex = 2;
            label2.Text = "This is the description of the Wizard Page.";
            wizardContainer1.BackColor = SystemColors.ActiveBorder;
            wizardContainer1.Controls.Add(wizardControlScreen1);
            wizardContainer1.Location = new Point(0, 70);
            wizardContainer1.Name = "wizardContainer1";
            wizardContainer1.Size = new Size(990, 515);
            wizardContainer1.TabIndex = 1;
            wizardControlScreen1.BackVisible = false;
            wizardControlScreen1.BorderColor = Color.Black;
            wizardControlScreen1.BorderStyle = BorderStyle.None;
            wizardControlScreen1.CancelOverFinish = false;
            wizardControlScreen1.Controls.Add(afGradientPanel1);
            wizardControlScreen1.Description = "Choose an Image and Name the Action";
            wizardControlScreen1.FullPage = false;
            wizardControlScreen1.HelpVisible = false;
            wizardControlScreen1.LayoutName = "Card1";
            wizardControlScreen1.Location = new Point(0, 0);
            wizardControlScreen1.Name = "wizardControlScreen1";
            wizardControlScreen1.NextPage = null;
            wizardControlScreen1.NextVisible = false;
            wizardControlScreen1.PreviousPage = null;
            wizardControlScreen1.Size = new Size(990, 515);
            wizardControlScreen1.TabIndex = 0;
            wizardControlScreen1.Title = "Image && Image Name";
            afGradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, ColorTranslator.FromHtml("#DFE9F4"), ColorTranslator.FromHtml("#C3D9F0"));
            afGradientPanel1.BorderColor = Color.Black;
            afGradientPanel1.Controls.Add(lblImageLocation);
            afGradientPanel1.Controls.Add(lblActionName);
            afGradientPanel1.Controls.Add(btnBrowse);
            afGradientPanel1.Controls.Add(autoLabel1);
            afGradientPanel1.Controls.Add(txtImageLocation);
            afGradientPanel1.Controls.Add(lblImageName);
            afGradientPanel1.Controls.Add(txtActionName);
            afGradientPanel1.Dock = DockStyle.Fill;
            afGradientPanel1.Location = new Point(0, 0);
            afGradientPanel1.Name = "afGradientPanel1";
            afGradientPanel1.Size = new Size(990, 515);
            afGradientPanel1.TabIndex = 0;
            lblImageLocation.AutoSize = true;
            lblImageLocation.BackColor = Color.Transparent;
            lblImageLocation.CausesValidation = false;
            lblImageLocation.ForeColor = Color.DarkOrange;
            lblImageLocation.ImageAlign = ContentAlignment.MiddleLeft;
            lblImageLocation.Location = new Point(104, 161);
            lblImageLocation.Name = "lblImageLocation";
            lblImageLocation.Size = new Size(0, 13);
            lblImageLocation.TabIndex = 6;
            lblImageLocation.TextAlign = ContentAlignment.MiddleRight;
            lblImageLocation.Visible = false;
            lblActionName.AutoSize = true;
            lblActionName.BackColor = Color.Transparent;
            lblActionName.CausesValidation = false;
            lblActionName.ForeColor = Color.DarkOrange;
            lblActionName.ImageAlign = ContentAlignment.MiddleLeft;
            lblActionName.Location = new Point(291, 114);
            lblActionName.Name = "lblActionName";
            lblActionName.Size = new Size(0, 13);
            lblActionName.TabIndex = 5;
            lblActionName.TextAlign = ContentAlignment.MiddleRight;
            lblActionName.Visible = false;
            btnBrowse.Location = new Point(291, 137);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(75, 23);
            btnBrowse.TabIndex = 4;
            btnBrowse.Text = "Browse...";
            btnBrowse.UseVisualStyleBackColor = true;
            autoLabel1.BackColor = Color.Transparent;
            autoLabel1.DX = -88;
            autoLabel1.DY = 4;
            autoLabel1.LabeledControl = txtImageLocation;
            autoLabel1.Location = new Point(10, 141);
            autoLabel1.Name = "autoLabel1";
            autoLabel1.Size = new Size(84, 13);
            autoLabel1.TabIndex = 3;
            autoLabel1.Text = "Image Location:";
            txtImageLocation.BackColor = ColorTranslator.FromHtml("#EAF2FB");
            txtImageLocation.BorderColor = ColorTranslator.FromHtml("#ABC1DE");
            txtImageLocation.BorderStyle = BorderStyle.FixedSingle;
            txtImageLocation.Font = new Font("Tahoma", 8.25F);
            txtImageLocation.Location = new Point(98, 137);
            txtImageLocation.Name = "txtImageLocation";
            txtImageLocation.OverflowIndicatorToolTipText = null;
            txtImageLocation.Size = new Size(187, 21);
            txtImageLocation.TabIndex = 2;
            lblImageName.BackColor = Color.Transparent;
            lblImageName.DX = -75;
            lblImageName.DY = 4;
            lblImageName.LabeledControl = txtActionName;
            lblImageName.Location = new Point(23, 114);
            lblImageName.Name = "lblImageName";
            lblImageName.Size = new Size(71, 13);
            lblImageName.TabIndex = 1;
            lblImageName.Text = "Image Name:";
            txtActionName.BackColor = ColorTranslator.FromHtml("#EAF2FB");
            txtActionName.BorderColor = ColorTranslator.FromHtml("#ABC1DE");
            txtActionName.BorderStyle = BorderStyle.FixedSingle;
            txtActionName.Font = new Font("Tahoma", 8.25F);
            txtActionName.Location = new Point(98, 110);
            txtActionName.Name = "txtActionName";
            txtActionName.OverflowIndicatorToolTipText = null;
            txtActionName.Size = new Size(187, 21);
            txtActionName.TabIndex = 0;
            openFileDialog1.FileName = "openFileDialog1";
            AcceptButton = wizardControl1.NextButton;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = wizardControl1.CancelButton;
            ClientSize = new Size(990, 626);
            Controls.Add(wizardControl1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "ShowImageActionWizard";
            Text = "ShowImageActionWizard";
            ((System.ComponentModel.ISupportInitialize)(wizardControl1.GridBagLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(wizardControl1)).EndInit();
            wizardControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gradientPanel1)).EndInit();
            gradientPanel1.ResumeLayout(false);
            gradientPanel1.PerformLayout();
            wizardContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(wizardControlScreen1)).EndInit();
            wizardControlScreen1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(afGradientPanel1)).EndInit();
            afGradientPanel1.ResumeLayout(false);
            afGradientPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.WizardControl wizardControl1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Syncfusion.Windows.Forms.Tools.WizardContainer wizardContainer1;
        /// <summary>
        /// The only page in WizardPages; its Next button is turned off in the constructor.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlScreen1;
        private Solvovo.Foundations.UI.AfGradientPanel afGradientPanel1;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblImageName;
        /// <summary>
        /// Holds the action name, shown under the "Image Name:" label and saved as ImageName.
        /// </summary>
        private Solvovo.Foundations.UI.AfTextBox txtActionName;
        private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel1;
        /// <summary>
        /// Free text that may be typed or filled by Browse; it is checked only on Finish.
        /// </summary>
        private Solvovo.Foundations.UI.AfTextBox txtImageLocation;
        private Button btnBrowse;
        private OpenFileDialog openFileDialog1;
        private Label lblActionName;
        private Label lblImageLocation;

        #endregion
    }
}
