/*
 * Shows a three-page wizard that edits a details-view action's settings and turns them into XML
 * and back through ContextPersister. The constructor takes the context service, the
 * name-validation service and the owning action, builds the designer controls, and places a
 * ThingSelector on page 2. LoadActionConfiguration fills the controls from saved XML.
 * SaveActionConfiguration reads the controls back into a DetailsViewActionContext and returns its
 * XML. On page 1, TextChanged and Validating decide whether the user may move on, by checking for
 * a blank name and asking the name-validation service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Syncfusion.Drawing;

using Solvovo.Foundations.FoundationBlocks.Actions;

using Solvovo.Foundations.Modules.ContextServiceModule.Interface;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;

using AVF = Solvovo.Foundations;
using Solvovo.Foundations.UI;
using Solvovo.Foundations.UI.Forms;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.Actions.Wizards.UI;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.Resources;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;

namespace Solvovo.Foundations.Actions.Wizards 
{
	/// <summary>
	/// Wizard for an action that shows one Thing in a details view: page 1 names the action, page 2
	/// picks the Thing, page 3 sets mode, button style and optional buttons.
	/// </summary>
	public class DetailsViewActionWizard : AfForm, IActionWizard
	{
		/// <summary>
		/// Created in the constructor and docked on page 2. Its SelectedThing is what a save writes
		/// and what a load restores.
		/// </summary>
		private ThingSelector _thingSelector ;
		#region ContextService
		private IContextService _contextService;
		#endregion
		#region NameValidationService
		private INameValidationService _nameValidationService;
		#endregion
		#region Constructors
		/// <summary>
		/// Supplies the current name that is passed to CheckNewName, and the IsValid flag that
		/// decides whether a loaded configuration reaches the controls.
		/// </summary>
		private FoundationAction _ownerAction;
		#endregion
		#region Dialog Properties
		/// <summary>
		/// Stays null until a load or save assigns it. A loaded context is reused by the next save,
		/// so any of its values that the save does not overwrite carry over.
		/// </summary>
		private DetailsViewActionContext _context;
		#endregion
		#region Designer Fields
		private Syncfusion.Windows.Forms.Tools.WizardControl wizardControl1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Syncfusion.Windows.Forms.Tools.WizardContainer wizardContainer1;
		private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlScreen1;
		private Solvovo.Foundations.UI.AfGradientPanel afGradientPanel1;
		private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel1;
		private Solvovo.Foundations.UI.AfTextBox txtActionName;
		private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlScreen2;
		private System.Windows.Forms.Label lblActionName;
		private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlScreen3;
		private Solvovo.Foundations.UI.AfGradientPanel afGradientPanel2;
		private Syncfusion.Windows.Forms.Tools.ComboBoxAdv ddMode;
		private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel2;
		private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkInsert;
		private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkEdit;
		private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkDelete;
		private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel4;
		private Syncfusion.Windows.Forms.Tools.ComboBoxAdv ddButtonType;
		private System.Windows.Forms.GroupBox groupBox1;
		private Solvovo.Foundations.UI.AfTextBox txtEdit;
		private Solvovo.Foundations.UI.AfTextBox txtInsert;
		private Solvovo.Foundations.UI.AfTextBox txtDelete;
		private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel5;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		public DetailsViewActionWizard(IContextService contextService, INameValidationService nameValidationService, FoundationAction ownerAction)
		{
			_contextService = contextService;
			_nameValidationService = nameValidationService;
			_ownerAction = ownerAction;
			// Must run before the controls below are touched, as the designer fields are null
			// until then.
			InitializeComponent();
			pictureBox1.Image = Images.Action;
			// The selector reads from the same context service that LoadActionConfiguration uses
			// to look up Things by Id.
			_thingSelector = new ThingSelector(_contextService);
			wizardControlScreen2.Controls.Add(_thingSelector);
			_thingSelector.Dock = DockStyle.Fill;
			// Next stays off until a non-blank name is typed; TextChanged turns it back on.
			wizardControlScreen1.NextEnabled = false;
			ddMode.DataSource = System.Enum.GetValues(typeof(DetailsViewMode));
			// Mode starts at Update. The button type is left to the first value of its enum.
			ddMode.SelectedItem = DetailsViewMode.Update;
			ddButtonType.DataSource = System.Enum.GetValues(typeof(DetailsViewButtonType));
		}

		#region Public Properties
		/// <summary>
		/// Setting this raises TextChanged, which turns Next on when the value is not blank.
		/// </summary>
		public string ActionName
		{
			get { return txtActionName.Text; }
			set { txtActionName.Text = value; }
		}
		public	Form WizardForm
		{
			// Returns the form itself, so the caller shows this instance directly.
			get {return this;}
		}
		public XmlDocument SaveActionConfiguration()
		{
			// Built when no configuration has been loaded; either way the Thing is the one the
			// selector shows.
			if (_context == null )
				_context = new DetailsViewActionContext(_thingSelector.SelectedThing);
			_context.Thing = _thingSelector.SelectedThing;
			// The casts hold because both lists are bound to enum values in the constructor.
			_context.Mode = (DetailsViewMode)ddMode.SelectedItem;
			_context.ButtonType = (DetailsViewButtonType)ddButtonType.SelectedItem;
			// Buttons are rebuilt from the checkboxes on every save, so an unchecked button from a
			// loaded configuration is dropped.
			_context.Buttons.Clear();
			// Cleared on every save, whatever value a loaded configuration held.
			_context.CreateEvents = false;
			// Clearing first means each button key is added at most once per save. Captions are
			// stored as typed, blanks included; for example, only Edit checked with caption
			// "Modify" leaves Buttons holding just Edit → "Modify".
			if (chkDelete.Checked==true)
				_context.Buttons.Add(DetailsViewButtonAction.Delete,txtDelete.Text);
			if (chkEdit.Checked==true)
				_context.Buttons.Add(DetailsViewButtonAction.Edit,txtEdit.Text);
			if (chkInsert.Checked==true)
				_context.Buttons.Add(DetailsViewButtonAction.Insert,txtInsert.Text);
			return ContextPersister.PersistDetailsViewContext(_context);
		}
		public	void LoadActionConfiguration(XmlDocument configuration)
		{
			// The loaded context replaces any earlier one even when the owner action is invalid
			// and the controls are left alone. A later save still starts from this context but
			// takes the Thing, mode, type and buttons from the controls.
			_context = ContextPersister.LoadDetailsViewContext(configuration, _contextService.Domain);
			// The controls are filled only when the owner action is valid; otherwise they keep
			// their constructor defaults.
			if (_ownerAction.IsValid == true)
			{
				// A Thing no longer in the context service is skipped, and the selector keeps its
				// current selection.
				if (_contextService.Things.ContainsKey(_context.Thing.Id))
				{
					// Uses the instance held by the context service, matched by Id, rather than
					// the Thing read from the XML.
					_thingSelector.SelectedThing = _contextService.Things[_context.Thing.Id];
				}
				//set mode
				ddMode.SelectedItem = _context.Mode;
				ddButtonType.SelectedItem = _context.ButtonType;
				// Checkboxes are only ever checked here. A button missing from the configuration
				// leaves its checkbox as it was, which the designer sets to unchecked.
				foreach (KeyValuePair<DetailsViewButtonAction,string>action in _context.Buttons)
				{
					// For example, a configuration holding Delete → "Remove" and Insert → "Add"
					// checks those two boxes and sets their captions. Edit keeps its designer
					// caption "Edit", and any other key is ignored.
					switch (action.Key)
					{
						case DetailsViewButtonAction.Delete:
							chkDelete.Checked = true;
							txtDelete.Text = action.Value;
							break;
						case DetailsViewButtonAction.Edit:
							chkEdit.Checked = true;
							txtEdit.Text = action.Value;
							break;
						case DetailsViewButtonAction.Insert:
							chkInsert.Checked = true;
							txtInsert.Text = action.Value;
							break;
					}
				}
			}

		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// The Cancel button has CausesValidation off, so a blank or clashing name cannot block
		/// closing.
		/// </summary>
		private void wizardControl1_CancelButton_Click(object sender, System.EventArgs e)
		{

			// Setting the result before Close makes the outcome Cancel regardless of how the form
			// was opened.
			this.DialogResult = DialogResult.Cancel ;			
			this.Close () ;
		}

		private void wizardControl1_FinishButton_Click(object sender, EventArgs e)
		{
			// Finish only sets OK and closes. No configuration is produced until
			// SaveActionConfiguration is called.
			this.DialogResult = DialogResult.OK ;
			this.Close () ;
		}
		private void txtActionName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The service is called even for a blank name, but the blank-name message takes
			// precedence.
			NameValidationError nameError = _nameValidationService.CheckNewName(_ownerAction.Name, txtActionName.Text, _ownerAction );
			// For example, "   " trims to length 0, so the blank-name message shows even if the
			// service reported no error.
			if (txtActionName.Text.Trim().Length == 0)
			{
				e.Cancel = true;
				lblActionName.Text ="Please give the Action a name.";
				lblActionName.Visible = true;
			}
			else if (nameError.HasError == true)
			{
				// Cancelling the event keeps focus in the name box and shows the service's own
				// message in the orange label.
				e.Cancel = true;
				lblActionName.Text =nameError.Message;
				lblActionName.Visible = true;
			}
			else
			{
				// A valid name hides any message left from an earlier failed check.
				lblActionName.Visible = false;
			}
		}
		private void txtActionName_TextChanged(object sender, System.EventArgs e)
		{
			// Clears the last validation message as soon as the user edits the name.
			lblActionName.Visible = false;
			// Only an all-whitespace name counts as blank, the same test Validating uses, so Next
			// and validation agree.
			if (txtActionName.Text.Trim().Length == 0)
			{
				wizardControlScreen1.NextEnabled = false;
			}
			else
			{
				wizardControlScreen1.NextEnabled = true;
			}
		}
		#endregion



		#region Dispose Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer's page components are held in components, so they are released only on
			// a disposing call.
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.wizardControl1 = new Syncfusion.Windows.Forms.Tools.WizardControl();
			this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
			this.wizardControlScreen1 = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.afGradientPanel1 = new Solvovo.Foundations.UI.AfGradientPanel();
			this.lblActionName = new System.Windows.Forms.Label();
			this.autoLabel1 = new Syncfusion.Windows.Forms.Tools.AutoLabel();
			this.txtActionName = new Solvovo.Foundations.UI.AfTextBox();
			this.wizardControlScreen2 = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.wizardControlScreen3 = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
			this.afGradientPanel2 = new Solvovo.Foundations.UI.AfGradientPanel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtEdit = new Solvovo.Foundations.UI.AfTextBox();
			this.txtInsert = new Solvovo.Foundations.UI.AfTextBox();
			this.chkDelete = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
			this.chkEdit = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
			this.txtDelete = new Solvovo.Foundations.UI.AfTextBox();
			this.chkInsert = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
			this.autoLabel5 = new Syncfusion.Windows.Forms.Tools.AutoLabel();
			this.ddButtonType = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
			this.autoLabel4 = new Syncfusion.Windows.Forms.Tools.AutoLabel();
			this.ddMode = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
			this.autoLabel2 = new Syncfusion.Windows.Forms.Tools.AutoLabel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).BeginInit();
			this.wizardControl1.SuspendLayout();
			this.wizardContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.wizardControlScreen1)).BeginInit();
			this.wizardControlScreen1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.afGradientPanel1)).BeginInit();
			this.afGradientPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.wizardControlScreen2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wizardControlScreen3)).BeginInit();
			this.wizardControlScreen3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.afGradientPanel2)).BeginInit();
			this.afGradientPanel2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkDelete)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkInsert)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddButtonType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
			this.gradientPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizardControl1
			// 
			this.wizardControl1.BackButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.wizardControl1.BackButton.Location = new System.Drawing.Point(701, 494);
			this.wizardControl1.BackButton.Name = "backButton";
			this.wizardControl1.BackButton.Text = "<< &Back";
			this.wizardControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(219)))), ((int)(((byte)(240)))));
			this.wizardControl1.Banner = this.pictureBox1;
			this.wizardControl1.BannerPanel = this.gradientPanel1;
			this.wizardControl1.CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.wizardControl1.CancelButton.CausesValidation = false;
			this.wizardControl1.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.wizardControl1.CancelButton.Location = new System.Drawing.Point(621, 494);
			this.wizardControl1.CancelButton.Name = "cancelButton";
			this.wizardControl1.CancelButton.Text = "Cancel";
			this.wizardControl1.CancelButton.Click += new System.EventHandler(this.wizardControl1_CancelButton_Click);
			this.wizardControl1.Controls.Add(this.wizardContainer1);
			this.wizardControl1.Controls.Add(this.gradientPanel1);
			this.wizardControl1.Description = this.label2;
			this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardControl1.FinishButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.wizardControl1.FinishButton.Location = new System.Drawing.Point(781, 494);
			this.wizardControl1.FinishButton.Name = "finishButton";
			this.wizardControl1.FinishButton.Text = "&Finish";
			this.wizardControl1.FinishButton.Click += new System.EventHandler(this.wizardControl1_FinishButton_Click);
			this.wizardControl1.GridBagLayout.ContainerControl = this.wizardControl1;
			this.wizardControl1.HelpButton.Location = new System.Drawing.Point(781, 494);
			this.wizardControl1.HelpButton.Name = "helpButton";
			this.wizardControl1.HelpButton.Text = "Help";
			this.wizardControl1.HelpButton.Visible = false;
			this.wizardControl1.Location = new System.Drawing.Point(0, 0);
			this.wizardControl1.Name = "wizardControl1";
			this.wizardControl1.NextButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.wizardControl1.NextButton.Location = new System.Drawing.Point(696, 494);
			this.wizardControl1.NextButton.Name = "nextButton";
			this.wizardControl1.NextButton.Text = "&Next >>";
			this.wizardControl1.NextButton.Visible = false;
			this.wizardControl1.SelectedWizardPage = this.wizardControlScreen1;
			this.wizardControl1.Size = new System.Drawing.Size(861, 522);
			this.wizardControl1.TabIndex = 0;
			this.wizardControl1.Title = this.label1;
			this.wizardControl1.WizardPageContainer = this.wizardContainer1;
			this.wizardControl1.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
																												this.wizardControlScreen1,
																												this.wizardControlScreen2,
																												this.wizardControlScreen3};
			// 
			// wizardContainer1
			// 
			this.wizardContainer1.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.wizardContainer1.Controls.Add(this.wizardControlScreen1);
			this.wizardContainer1.Controls.Add(this.wizardControlScreen2);
			this.wizardContainer1.Controls.Add(this.wizardControlScreen3);
			this.wizardContainer1.Location = new System.Drawing.Point(0, 70);
			this.wizardContainer1.Name = "wizardContainer1";
			this.wizardContainer1.Size = new System.Drawing.Size(861, 411);
			this.wizardContainer1.TabIndex = 1;
			// 
			// wizardControlScreen1
			// 
			this.wizardControlScreen1.BackVisible = false;
			this.wizardControlScreen1.BorderColor = System.Drawing.Color.Black;
			this.wizardControlScreen1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.wizardControlScreen1.Controls.Add(this.afGradientPanel1);
			this.wizardControlScreen1.Description = "Give the Action a name.";
			this.wizardControlScreen1.FinishVisible = false;
			this.wizardControlScreen1.FullPage = false;
			this.wizardControlScreen1.HelpVisible = false;
			this.wizardControlScreen1.LayoutName = "Card1";
			this.wizardControlScreen1.Location = new System.Drawing.Point(0, 0);
			this.wizardControlScreen1.Name = "wizardControlScreen1";
			this.wizardControlScreen1.NextPage = this.wizardControlScreen2;
			this.wizardControlScreen1.PreviousPage = null;
			this.wizardControlScreen1.Size = new System.Drawing.Size(861, 411);
			this.wizardControlScreen1.TabIndex = 0;
			this.wizardControlScreen1.Title = "Action Name";
			// 
			// afGradientPanel1
			// 
			this.afGradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(244))))), System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(217)))), ((int)(((byte)(240))))));
			this.afGradientPanel1.BorderColor = System.Drawing.Color.Black;
			this.afGradientPanel1.Controls.Add(this.lblActionName);
			this.afGradientPanel1.Controls.Add(this.autoLabel1);
			this.afGradientPanel1.Controls.Add(this.txtActionName);
			this.afGradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.afGradientPanel1.Location = new System.Drawing.Point(0, 0);
			this.afGradientPanel1.Name = "afGradientPanel1";
			this.afGradientPanel1.Size = new System.Drawing.Size(861, 411);
			this.afGradientPanel1.TabIndex = 0;
			// 
			// lblActionName
			// 
			this.lblActionName.AutoSize = true;
			this.lblActionName.BackColor = System.Drawing.Color.Transparent;
			this.lblActionName.CausesValidation = false;
			this.lblActionName.ForeColor = System.Drawing.Color.DarkOrange;
			this.lblActionName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblActionName.Location = new System.Drawing.Point(321, 123);
			this.lblActionName.Name = "lblActionName";
			this.lblActionName.Size = new System.Drawing.Size(0, 13);
			this.lblActionName.TabIndex = 3;
			this.lblActionName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblActionName.Visible = false;
			// 
			// autoLabel1
			// 
			this.autoLabel1.BackColor = System.Drawing.Color.Transparent;
			this.autoLabel1.DX = -42;
			this.autoLabel1.DY = 4;
			this.autoLabel1.LabeledControl = this.txtActionName;
			this.autoLabel1.Location = new System.Drawing.Point(51, 122);
			this.autoLabel1.Name = "autoLabel1";
			this.autoLabel1.Size = new System.Drawing.Size(38, 13);
			this.autoLabel1.TabIndex = 1;
			this.autoLabel1.Text = "Name:";
			// 
			// txtActionName
			// 
			this.txtActionName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
			this.txtActionName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(193)))), ((int)(((byte)(222)))));
			this.txtActionName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtActionName.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.txtActionName.Location = new System.Drawing.Point(93, 118);
			this.txtActionName.Name = "txtActionName";
			this.txtActionName.OverflowIndicatorToolTipText = null;
			this.txtActionName.Size = new System.Drawing.Size(187, 21);
			this.txtActionName.TabIndex = 0;
			this.txtActionName.Validating += new System.ComponentModel.CancelEventHandler(this.txtActionName_Validating);
			this.txtActionName.TextChanged += new System.EventHandler(this.txtActionName_TextChanged);
			// 
			// wizardControlScreen2
			// 
			this.wizardControlScreen2.BorderColor = System.Drawing.Color.Black;
			this.wizardControlScreen2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.wizardControlScreen2.Description = "Select a Thing to create.";
			this.wizardControlScreen2.FullPage = false;
			this.wizardControlScreen2.HelpVisible = false;
			this.wizardControlScreen2.LayoutName = "Card2";
			this.wizardControlScreen2.Location = new System.Drawing.Point(0, 0);
			this.wizardControlScreen2.Name = "wizardControlScreen2";
			this.wizardControlScreen2.NextPage = this.wizardControlScreen3;
			this.wizardControlScreen2.PreviousPage = this.wizardControlScreen1;
			this.wizardControlScreen2.Size = new System.Drawing.Size(861, 411);
			this.wizardControlScreen2.TabIndex = 1;
			this.wizardControlScreen2.Title = "Thing Selection";
			// 
			// wizardControlScreen3
			// 
			this.wizardControlScreen3.BorderColor = System.Drawing.Color.Black;
			this.wizardControlScreen3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.wizardControlScreen3.CancelOverFinish = false;
			this.wizardControlScreen3.Controls.Add(this.afGradientPanel2);
			this.wizardControlScreen3.Description = "Please select any additional options.";
			this.wizardControlScreen3.FullPage = false;
			this.wizardControlScreen3.HelpVisible = false;
			this.wizardControlScreen3.LayoutName = "Card3";
			this.wizardControlScreen3.Location = new System.Drawing.Point(0, 0);
			this.wizardControlScreen3.Name = "wizardControlScreen3";
			this.wizardControlScreen3.NextPage = null;
			this.wizardControlScreen3.NextVisible = false;
			this.wizardControlScreen3.PreviousPage = this.wizardControlScreen2;
			this.wizardControlScreen3.Size = new System.Drawing.Size(861, 411);
			this.wizardControlScreen3.TabIndex = 2;
			this.wizardControlScreen3.Title = "Options";
			// 
			// afGradientPanel2
			// 
			this.afGradientPanel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(244))))), System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(217)))), ((int)(((byte)(240))))));
			this.afGradientPanel2.BorderColor = System.Drawing.Color.Black;
			this.afGradientPanel2.Controls.Add(this.groupBox1);
			this.afGradientPanel2.Controls.Add(this.ddButtonType);
			this.afGradientPanel2.Controls.Add(this.autoLabel4);
			this.afGradientPanel2.Controls.Add(this.ddMode);
			this.afGradientPanel2.Controls.Add(this.autoLabel2);
			this.afGradientPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.afGradientPanel2.Location = new System.Drawing.Point(0, 0);
			this.afGradientPanel2.Name = "afGradientPanel2";
			this.afGradientPanel2.Size = new System.Drawing.Size(861, 411);
			this.afGradientPanel2.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.txtEdit);
			this.groupBox1.Controls.Add(this.txtInsert);
			this.groupBox1.Controls.Add(this.chkDelete);
			this.groupBox1.Controls.Add(this.chkEdit);
			this.groupBox1.Controls.Add(this.txtDelete);
			this.groupBox1.Controls.Add(this.chkInsert);
			this.groupBox1.Controls.Add(this.autoLabel5);
			this.groupBox1.Location = new System.Drawing.Point(60, 79);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(332, 154);
			this.groupBox1.TabIndex = 16;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Optional Actions";
			// 
			// txtEdit
			// 
			this.txtEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
			this.txtEdit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(193)))), ((int)(((byte)(222)))));
			this.txtEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtEdit.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.txtEdit.Location = new System.Drawing.Point(157, 80);
			this.txtEdit.Name = "txtEdit";
			this.txtEdit.OverflowIndicatorToolTipText = null;
			this.txtEdit.Size = new System.Drawing.Size(131, 21);
			this.txtEdit.TabIndex = 13;
			this.txtEdit.Text = "Edit";
			// 
			// txtInsert
			// 
			this.txtInsert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
			this.txtInsert.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(193)))), ((int)(((byte)(222)))));
			this.txtInsert.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtInsert.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.txtInsert.Location = new System.Drawing.Point(157, 106);
			this.txtInsert.Name = "txtInsert";
			this.txtInsert.OverflowIndicatorToolTipText = null;
			this.txtInsert.Size = new System.Drawing.Size(131, 21);
			this.txtInsert.TabIndex = 14;
			this.txtInsert.Text = "Insert";
			// 
			// chkDelete
			// 
			this.chkDelete.BackColor = System.Drawing.Color.Transparent;
			this.chkDelete.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.chkDelete.GradientEnd = System.Drawing.SystemColors.ControlDark;
			this.chkDelete.GradientStart = System.Drawing.SystemColors.Control;
			this.chkDelete.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
			this.chkDelete.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
			this.chkDelete.Location = new System.Drawing.Point(42, 52);
			this.chkDelete.Name = "chkDelete";
			this.chkDelete.ShadowColor = System.Drawing.Color.Black;
			this.chkDelete.ShadowOffset = new System.Drawing.Point(2, 2);
			this.chkDelete.Size = new System.Drawing.Size(89, 21);
			this.chkDelete.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Office2007;
			this.chkDelete.TabIndex = 4;
			this.chkDelete.Text = "Delete";
			this.chkDelete.ThemesEnabled = false;
			// 
			// chkEdit
			// 
			this.chkEdit.BackColor = System.Drawing.Color.Transparent;
			this.chkEdit.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.chkEdit.GradientEnd = System.Drawing.SystemColors.ControlDark;
			this.chkEdit.GradientStart = System.Drawing.SystemColors.Control;
			this.chkEdit.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
			this.chkEdit.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
			this.chkEdit.Location = new System.Drawing.Point(42, 79);
			this.chkEdit.Name = "chkEdit";
			this.chkEdit.ShadowColor = System.Drawing.Color.Black;
			this.chkEdit.ShadowOffset = new System.Drawing.Point(2, 2);
			this.chkEdit.Size = new System.Drawing.Size(89, 21);
			this.chkEdit.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Office2007;
			this.chkEdit.TabIndex = 5;
			this.chkEdit.Text = "Edit";
			this.chkEdit.ThemesEnabled = false;
			// 
			// txtDelete
			// 
			this.txtDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
			this.txtDelete.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(193)))), ((int)(((byte)(222)))));
			this.txtDelete.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDelete.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.txtDelete.Location = new System.Drawing.Point(157, 53);
			this.txtDelete.Name = "txtDelete";
			this.txtDelete.OverflowIndicatorToolTipText = null;
			this.txtDelete.Size = new System.Drawing.Size(131, 21);
			this.txtDelete.TabIndex = 12;
			this.txtDelete.Text = "Delete";
			// 
			// chkInsert
			// 
			this.chkInsert.BackColor = System.Drawing.Color.Transparent;
			this.chkInsert.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.chkInsert.GradientEnd = System.Drawing.SystemColors.ControlDark;
			this.chkInsert.GradientStart = System.Drawing.SystemColors.Control;
			this.chkInsert.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
			this.chkInsert.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
			this.chkInsert.Location = new System.Drawing.Point(42, 106);
			this.chkInsert.Name = "chkInsert";
			this.chkInsert.ShadowColor = System.Drawing.Color.Black;
			this.chkInsert.ShadowOffset = new System.Drawing.Point(2, 2);
			this.chkInsert.Size = new System.Drawing.Size(89, 21);
			this.chkInsert.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Office2007;
			this.chkInsert.TabIndex = 6;
			this.chkInsert.Text = "Insert";
			this.chkInsert.ThemesEnabled = false;
			// 
			// autoLabel5
			// 
			this.autoLabel5.BackColor = System.Drawing.Color.Transparent;
			this.autoLabel5.DX = 0;
			this.autoLabel5.DY = 0;
			this.autoLabel5.Location = new System.Drawing.Point(124, 30);
			this.autoLabel5.Name = "autoLabel5";
			this.autoLabel5.Position = Syncfusion.Windows.Forms.Tools.AutoLabelPosition.Above;
			this.autoLabel5.Size = new System.Drawing.Size(68, 13);
			this.autoLabel5.TabIndex = 10;
			this.autoLabel5.Text = "Button Text:";
			// 
			// ddButtonType
			// 
			this.ddButtonType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
			this.ddButtonType.IgnoreThemeBackground = true;
			this.ddButtonType.Location = new System.Drawing.Point(128, 305);
			this.ddButtonType.Name = "ddButtonType";
			this.ddButtonType.Size = new System.Drawing.Size(121, 19);
			this.ddButtonType.Style = Syncfusion.Windows.Forms.VisualStyle.Office2007;
			this.ddButtonType.SuppressDropDownEvent = false;
			this.ddButtonType.TabIndex = 9;
			// 
			// autoLabel4
			// 
			this.autoLabel4.BackColor = System.Drawing.Color.Transparent;
			this.autoLabel4.DX = -74;
			this.autoLabel4.DY = 4;
			this.autoLabel4.LabeledControl = this.ddButtonType;
			this.autoLabel4.Location = new System.Drawing.Point(54, 309);
			this.autoLabel4.Name = "autoLabel4";
			this.autoLabel4.Size = new System.Drawing.Size(70, 13);
			this.autoLabel4.TabIndex = 8;
			this.autoLabel4.Text = "Button Type:";
			// 
			// ddMode
			// 
			this.ddMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
			this.ddMode.IgnoreThemeBackground = true;
			this.ddMode.Location = new System.Drawing.Point(128, 42);
			this.ddMode.Name = "ddMode";
			this.ddMode.Size = new System.Drawing.Size(121, 19);
			this.ddMode.Style = Syncfusion.Windows.Forms.VisualStyle.Office2007;
			this.ddMode.SuppressDropDownEvent = false;
			this.ddMode.TabIndex = 1;
			// 
			// autoLabel2
			// 
			this.autoLabel2.BackColor = System.Drawing.Color.Transparent;
			this.autoLabel2.DX = -70;
			this.autoLabel2.DY = 4;
			this.autoLabel2.LabeledControl = this.ddMode;
			this.autoLabel2.Location = new System.Drawing.Point(58, 46);
			this.autoLabel2.Name = "autoLabel2";
			this.autoLabel2.Size = new System.Drawing.Size(66, 13);
			this.autoLabel2.TabIndex = 0;
			this.autoLabel2.Text = "Initial Mode:";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(790, 4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(61, 61);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(219)))), ((int)(((byte)(240)))));
			this.gradientPanel1.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.gradientPanel1.BorderColor = System.Drawing.Color.Black;
			this.gradientPanel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gradientPanel1.Controls.Add(this.pictureBox1);
			this.gradientPanel1.Controls.Add(this.label1);
			this.gradientPanel1.Controls.Add(this.label2);
			this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.Size = new System.Drawing.Size(861, 70);
			this.gradientPanel1.TabIndex = 11;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(10, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(208, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "This is the title of the Wizard Page.";
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label2.Location = new System.Drawing.Point(20, 30);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(210, 15);
			this.label2.TabIndex = 2;
			this.label2.Text = "This is the description of the Wizard Page.";
			// 
			// DetailsViewActionWizard
			// 
			this.AcceptButton = this.wizardControl1.NextButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.wizardControl1.CancelButton;
			this.ClientSize = new System.Drawing.Size(861, 522);
			this.Controls.Add(this.wizardControl1);
			this.Name = "DetailsViewActionWizard";
			this.Text = "Details View Action Configuration";
			((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
			this.wizardControl1.ResumeLayout(false);
			this.wizardContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.wizardControlScreen1)).EndInit();
			this.wizardControlScreen1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.afGradientPanel1)).EndInit();
			this.afGradientPanel1.ResumeLayout(false);
			this.afGradientPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.wizardControlScreen2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wizardControlScreen3)).EndInit();
			this.wizardControlScreen3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.afGradientPanel2)).EndInit();
			this.afGradientPanel2.ResumeLayout(false);
			this.afGradientPanel2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkDelete)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkInsert)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddButtonType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
			this.gradientPanel1.ResumeLayout(false);
			this.gradientPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
