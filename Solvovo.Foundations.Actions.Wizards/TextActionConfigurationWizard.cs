/*
 * Shows a one-page dialog where the user names a text action and enters its text, which is kept in
 * a TextActionContext. A caller can preset the name through ActionName and restore earlier text
 * with LoadActionConfiguration before showing WizardForm. Finish copies the text box into the
 * context and closes with OK. Cancel closes with Cancel, and because its button skips validation
 * it works even while the name is invalid. SaveActionConfiguration serializes the context, so it
 * holds edited text only after Finish has run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.Resources;
using Solvovo.Foundations.UI;
using Solvovo.Foundations.UI.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.Actions.Wizards {
	public class TextActionConfigurationWizard : AfForm, IActionWizard {
		private TextActionContext _context;
		private readonly IContextService _contextService;
		private readonly INameValidationService _nameValidationService ;
		private readonly FoundationAction _ownerAction;

		private WizardControl wizardControl1;
		private PictureBox pictureBox1;
		private GradientPanel gradientPanel1;
		private Label label1;
		private Label label2;
		private WizardContainer wizardContainer1;
		private WizardControlPage wizardControlScreen1;
		private AfTextBox txtActionName;
		private AfTextBox txtText;
		private AfGradientPanel afGradientPanel1;
		private AutoLabel autoLabel2;
		private AutoLabel autoLabel1;
		private Label lblActionName;
		private IContainer components = null;

		public TextActionConfigurationWizard(IContextService contextService, INameValidationService nameValidationService, FoundationAction ownerAction) {
			_contextService = contextService;
			_nameValidationService = nameValidationService;
			_ownerAction = ownerAction;

			// Default context, used until LoadActionConfiguration replaces it.
			_context = new TextActionContext("Text Action");

			InitializeComponent();                                      /// Initialize the wizard-components (controls, etc.)

			pictureBox1.Image = Images.Action;                          /// Give the Wizard window the right image.

			// Starts disabled because the name box is empty; txtActionName_TextChanged enables it
			// once the name has non-blank text.
			wizardControlScreen1.NextEnabled = false;
		}

		#region IActionWizard Members

		public string ActionName {
			get { return txtActionName.Text; }                          /// The wizard can be used to define the name of the action.
			set { txtActionName.Text = value; }
		}

		public System.Windows.Forms.Form WizardForm {
			get { return this; }
		}

		public System.Xml.XmlDocument SaveActionConfiguration() {
			return ContextPersister.PersistTextContext(_context);       /// The wizard needs the ability to save its context to XML.
		}

		public void LoadActionConfiguration(System.Xml.XmlDocument configuration) {
			_context = ContextPersister.LoadTextContext(configuration);     /// The wizard needs the ability to load its context from XML.
			txtText.Text = _context.Text;
		}

		#endregion

		private void wizardControl1_FinishButton_Click(object sender, EventArgs e) {
			// Only here does the edited text reach the context that SaveActionConfiguration
			// persists.
			_context.Text = txtText.Text;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void wizardControl1_CancelButton_Click(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void txtActionName_Validating(object sender, CancelEventArgs e) {
			// The service is asked even for a blank name, but the blank check below takes
			// precedence over any error it reports.
			var nameError = _nameValidationService.CheckNewName(_ownerAction.Name, txtActionName.Text, _ownerAction);

			if (txtActionName.Text.Trim().Length == 0) {
				// Cancelling keeps focus in the name box until the name is fixed, for example when
				// it holds only spaces.
				e.Cancel = true;
				lblActionName.Text = "Please give the Action a name.";
				lblActionName.Visible = true;
			} else if (nameError.HasError) {
				e.Cancel = true;
				lblActionName.Text = nameError.Message;
				lblActionName.Visible = true;
			} else {
				lblActionName.Visible = false;
			}
		}

		private void txtActionName_TextChanged(object sender, EventArgs e) {
			// A shown error is hidden while typing, and validation shows it again when focus
			// leaves the box.
			lblActionName.Visible = false;
			if(txtActionName.Text.Trim().Length == 0)
				wizardControlScreen1.NextEnabled = false;
			else
				wizardControlScreen1.NextEnabled = true;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			components = new Container();
			wizardControl1 = new WizardControl();
			pictureBox1 = new PictureBox();
			gradientPanel1 = new GradientPanel();
			label1 = new Label();
			label2 = new Label();
			wizardContainer1 = new WizardContainer();
			wizardControlScreen1 = new WizardControlPage(components);
			afGradientPanel1 = new AfGradientPanel();
			lblActionName = new Label();
			autoLabel2 = new AutoLabel();
			txtText = new AfTextBox();
			autoLabel1 = new AutoLabel();
			txtActionName = new AfTextBox();
			((ISupportInitialize)wizardControl1).BeginInit();
			((ISupportInitialize)wizardControl1.GridBagLayout).BeginInit();
			wizardControl1.SuspendLayout();
			((ISupportInitialize)pictureBox1).BeginInit();
			((ISupportInitialize)gradientPanel1).BeginInit();
			gradientPanel1.SuspendLayout();
			wizardContainer1.SuspendLayout();
			((ISupportInitialize)wizardControlScreen1).BeginInit();
			wizardControlScreen1.SuspendLayout();
			((ISupportInitialize)afGradientPanel1).BeginInit();
			afGradientPanel1.SuspendLayout();
			SuspendLayout();
			// 
			// wizardControl1
			// 
			wizardControl1.BackButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			wizardControl1.BackButton.Location = new Point(620, 431);
			wizardControl1.BackButton.Name = "backButton";
			wizardControl1.BackButton.Text = "<< &Back";
			wizardControl1.BackButton.Visible = false;
			wizardControl1.BackColor = Color.FromArgb(198, 219, 240);
			wizardControl1.Banner = pictureBox1;
			wizardControl1.BannerPanel = gradientPanel1;
			wizardControl1.CancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			wizardControl1.CancelButton.CausesValidation = false;
			wizardControl1.CancelButton.DialogResult = DialogResult.Cancel;
			wizardControl1.CancelButton.Location = new Point(375, 343);
			wizardControl1.CancelButton.Name = "cancelButton";
			wizardControl1.CancelButton.Text = "Cancel";
			wizardControl1.CancelButton.Click += new EventHandler(wizardControl1_CancelButton_Click);
			wizardControl1.Controls.Add(wizardContainer1);
			wizardControl1.Controls.Add(gradientPanel1);
			wizardControl1.Description = label2;
			wizardControl1.Dock = DockStyle.Fill;
			wizardControl1.FinishButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			wizardControl1.FinishButton.Location = new Point(455, 343);
			wizardControl1.FinishButton.Name = "finishButton";
			wizardControl1.FinishButton.Text = "&Finish";
			wizardControl1.FinishButton.Click += new EventHandler(wizardControl1_FinishButton_Click);
			wizardControl1.GridBagLayout.ContainerControl = wizardControl1;
			wizardControl1.HelpButton.Location = new Point(695, 431);
			wizardControl1.HelpButton.Name = "helpButton";
			wizardControl1.HelpButton.Text = "Help";
			wizardControl1.HelpButton.Visible = false;
			wizardControl1.Location = new Point(0, 0);
			wizardControl1.Name = "wizardControl1";
			wizardControl1.NextButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			wizardControl1.NextButton.Location = new Point(620, 431);
			wizardControl1.NextButton.Name = "nextButton";
			wizardControl1.NextButton.Text = "&Next >>";
			wizardControl1.NextButton.Visible = false;
			wizardControl1.SelectedWizardPage = wizardControlScreen1;
			wizardControl1.Size = new Size(535, 371);
			wizardControl1.TabIndex = 1;
			wizardControl1.Title = label1;
			wizardControl1.WizardPageContainer = wizardContainer1;
			wizardControl1.WizardPages = new WizardControlPage[] { wizardControlScreen1 };
			// 
			// pictureBox1
			// 
			pictureBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			pictureBox1.BorderStyle = BorderStyle.FixedSingle;
			pictureBox1.Location = new Point(468, 8);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(61, 61);
			pictureBox1.TabIndex = 0;
			pictureBox1.TabStop = false;
			// 
			// gradientPanel1
			// 
			gradientPanel1.BackColor = Color.FromArgb(198, 219, 240);
			gradientPanel1.BorderColor = Color.Black;
			gradientPanel1.BorderStyle = BorderStyle.None;
			gradientPanel1.Controls.Add(pictureBox1);
			gradientPanel1.Controls.Add(label1);
			gradientPanel1.Controls.Add(label2);
			gradientPanel1.Location = new Point(0, 0);
			gradientPanel1.Name = "gradientPanel1";
			gradientPanel1.Size = new Size(535, 70);
			gradientPanel1.TabIndex = 11;
			// 
			// label1
			// 
			label1.Anchor = AnchorStyles.Left;
			label1.AutoSize = true;
			label1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
			label1.Location = new Point(10, 12);
			label1.Name = "label1";
			label1.Size = new Size(208, 13);
			label1.TabIndex = 1;
			label1.Text = "This is the title of the Wizard Page.";
			// 
			// label2
			// 
			label2.Anchor = AnchorStyles.Left;
			label2.Location = new Point(20, 32);
			label2.Name = "label2";
			label2.Size = new Size(210, 15);
			label2.TabIndex = 2;
			label2.Text = "This is the description of the Wizard Page.";
			// 
			// wizardContainer1
			// 
			wizardContainer1.BackColor = SystemColors.ActiveBorder;
			wizardContainer1.Controls.Add(wizardControlScreen1);
			wizardContainer1.Location = new Point(0, 70);
			wizardContainer1.Name = "wizardContainer1";
			wizardContainer1.Size = new Size(535, 260);
			wizardContainer1.TabIndex = 1;
			// 
			// wizardControlScreen1
			// 
			wizardControlScreen1.BackVisible = false;
			wizardControlScreen1.BorderColor = Color.Black;
			wizardControlScreen1.BorderStyle = BorderStyle.None;
			wizardControlScreen1.CancelOverFinish = false;
			wizardControlScreen1.Controls.Add(afGradientPanel1);
			wizardControlScreen1.Description = "Give your action a name and text.";
			wizardControlScreen1.FullPage = false;
			wizardControlScreen1.HelpVisible = false;
			wizardControlScreen1.LayoutName = "Card1";
			wizardControlScreen1.Location = new Point(0, 0);
			wizardControlScreen1.Name = "wizardControlScreen1";
			wizardControlScreen1.NextPage = null;
			wizardControlScreen1.NextVisible = false;
			wizardControlScreen1.PreviousPage = null;
			wizardControlScreen1.Size = new Size(535, 260);
			wizardControlScreen1.TabIndex = 0;
			wizardControlScreen1.Title = "Action Name and Text";
			// 
			// afGradientPanel1
			// 
			afGradientPanel1.BackgroundColor = new BrushInfo(GradientStyle.Vertical, Color.FromArgb(223, 233, 244), Color.FromArgb(195, 217, 240));
			afGradientPanel1.BorderColor = Color.Black;
			afGradientPanel1.Controls.Add(lblActionName);
			afGradientPanel1.Controls.Add(autoLabel2);
			afGradientPanel1.Controls.Add(autoLabel1);
			afGradientPanel1.Controls.Add(txtActionName);
			afGradientPanel1.Controls.Add(txtText);
			afGradientPanel1.Dock = DockStyle.Fill;
			afGradientPanel1.Location = new Point(0, 0);
			afGradientPanel1.Name = "afGradientPanel1";
			afGradientPanel1.Size = new Size(535, 260);
			afGradientPanel1.TabIndex = 6;
			// 
			// lblActionName
			// 
			lblActionName.AutoSize = true;
			lblActionName.BackColor = Color.Transparent;
			lblActionName.CausesValidation = false;
			lblActionName.ForeColor = Color.DarkOrange;
			lblActionName.ImageAlign = ContentAlignment.MiddleLeft;
			lblActionName.Location = new Point(284, 42);
			lblActionName.Name = "lblActionName";
			lblActionName.Size = new Size(0, 13);
			lblActionName.TabIndex = 3;
			lblActionName.TextAlign = ContentAlignment.MiddleRight;
			lblActionName.Visible = false;
			// 
			// autoLabel2
			// 
			autoLabel2.BackColor = Color.Transparent;
			autoLabel2.DX = -38;
			autoLabel2.DY = 65;
			autoLabel2.Gap = 5;
			autoLabel2.LabeledControl = txtText;
			autoLabel2.Location = new Point(60, 164);
			autoLabel2.Name = "autoLabel2";
			autoLabel2.Size = new Size(33, 13);
			autoLabel2.TabIndex = 6;
			autoLabel2.Text = "Text:";
			// 
			// txtText
			// 
			txtText.BackColor = Color.FromArgb(234, 242, 251);
			txtText.BorderColor = Color.FromArgb(171, 193, 222);
			txtText.BorderStyle = BorderStyle.FixedSingle;
			txtText.Font = new Font("Tahoma", 8.25f);
			txtText.Location = new Point(98, 99);
			txtText.Multiline = true;
			txtText.Name = "txtText";
			txtText.OverflowIndicatorToolTipText = null;
			txtText.Size = new Size(423, 144);
			txtText.TabIndex = 4;
			// 
			// autoLabel1
			// 
			autoLabel1.BackColor = Color.Transparent;
			autoLabel1.DX = -43;
			autoLabel1.DY = 4;
			autoLabel1.Gap = 5;
			autoLabel1.LabeledControl = txtActionName;
			autoLabel1.Location = new Point(55, 39);
			autoLabel1.Name = "autoLabel1";
			autoLabel1.Size = new Size(38, 13);
			autoLabel1.TabIndex = 5;
			autoLabel1.Text = "Name:";
			// 
			// txtActionName
			// 
			txtActionName.BackColor = Color.FromArgb(234, 242, 251);
			txtActionName.BorderColor = Color.FromArgb(171, 193, 222);
			txtActionName.BorderStyle = BorderStyle.FixedSingle;
			txtActionName.Font = new Font("Tahoma", 8.25f);
			txtActionName.Location = new Point(98, 35);
			txtActionName.Name = "txtActionName";
			txtActionName.OverflowIndicatorToolTipText = null;
			txtActionName.Size = new Size(159, 21);
			txtActionName.TabIndex = 2;
			txtActionName.Validating += new CancelEventHandler(txtActionName_Validating);
			txtActionName.TextChanged += new EventHandler(txtActionName_TextChanged);
			// 
			// TextActionConfigurationWizard
			// 
			AcceptButton = wizardControl1.FinishButton;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = wizardControl1.CancelButton;
			ClientSize = new Size(535, 371);
			Controls.Add(wizardControl1);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "TextActionConfigurationWizard";
			Text = "Text Action Configuration";
			((ISupportInitialize)wizardControl1.GridBagLayout).EndInit();
			((ISupportInitialize)wizardControl1).EndInit();
			wizardControl1.ResumeLayout(false);
			((ISupportInitialize)pictureBox1).EndInit();
			((ISupportInitialize)gradientPanel1).EndInit();
			gradientPanel1.ResumeLayout(false);
			gradientPanel1.PerformLayout();
			wizardContainer1.ResumeLayout(false);
			((ISupportInitialize)wizardControlScreen1).EndInit();
			wizardControlScreen1.ResumeLayout(false);
			((ISupportInitialize)afGradientPanel1).EndInit();
			afGradientPanel1.ResumeLayout(false);
			afGradientPanel1.PerformLayout();
			ResumeLayout(false);
		}
	}
}
