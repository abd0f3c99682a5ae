/*
 * A user control that lets the user name a new screen: clicking the button checks the name through
 * the name validation service and, if it passes, adds a new screen document container to the
 * context service and raises NewScreenAdded. Both services must be supplied, through the second
 * constructor or the setters, before the button is clicked. Errors appear in an orange label that
 * typing hides again.
 */
using System;
using System.Windows.Forms;

using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;

namespace Solvovo.Foundations.Actions.Wizards.UI_Pieces
{
	public class AddNewScreen : UserControl
	{
		#region Public things
		INameValidationService	_nameValidationService		= null;
		IContextService			_contextService				= null;
		public INameValidationService NameValidationService { set { _nameValidationService = value; } }
		public IContextService ContextService { set { _contextService = value; } }

		public event EventHandler NewScreenAdded;
		#endregion

		private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel2;
		private Solvovo.Foundations.UI.AfTextBox txtScreenName;
		private Syncfusion.Windows.Forms.ButtonAdv btnAddScreen;
		private System.Windows.Forms.Label lblInvalid;

		private System.ComponentModel.IContainer components = null;

		public AddNewScreen()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        public AddNewScreen(IContextService contextService, INameValidationService nameValidationService)
        {
            _contextService = contextService;
            _nameValidationService = nameValidationService;
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

		void btnAddScreen_Click(object sender, System.EventArgs e){
			// The service check runs before the blank-name test, so it is called even for empty
			// text, but a blank or whitespace-only name shows its own message first.
			NameValidationError nameError = _nameValidationService.CheckNewName("", txtScreenName.Text, new ScreenDocumentContainer(""));
			if (txtScreenName.Text.Trim().Length == 0){
				lblInvalid.Text = "Please give the Screen a name.";
				lblInvalid.Visible = true;
			}else{
				if(nameError.HasError){
					lblInvalid.Text = nameError.Message;
					lblInvalid.Visible = true;
				}else{
					lblInvalid.Visible = false;
					// The untrimmed text is used as the screen name.
					_contextService.AddScreen(new ScreenDocumentContainer(txtScreenName.Text));
					OnNewScreenAdded();
				}
			}
		}

		/// <summary>
		/// Raises nothing when there are no subscribers.
		/// </summary>
		void OnNewScreenAdded() {
			if(NewScreenAdded!=null)
				NewScreenAdded(this, new EventArgs());
		}
		void txtScreenName_Validating(object sender, System.ComponentModel.CancelEventArgs e){	
		}

		void txtScreenName_TextChanged(object sender, System.EventArgs e){
			// Hides a shown error as soon as the text is edited.
			if(lblInvalid.Visible)
				lblInvalid.Visible = false;
		}

		void txtScreenName_Validated(object sender, System.EventArgs e){
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.autoLabel2 = new Syncfusion.Windows.Forms.Tools.AutoLabel();
			this.txtScreenName = new Solvovo.Foundations.UI.AfTextBox();
			this.btnAddScreen = new Syncfusion.Windows.Forms.ButtonAdv();
			this.lblInvalid = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// autoLabel2
			// 
			this.autoLabel2.BackColor = System.Drawing.Color.Transparent;
			this.autoLabel2.DX = -104;
			this.autoLabel2.DY = 4;
			this.autoLabel2.LabeledControl = this.txtScreenName;
			this.autoLabel2.Location = new System.Drawing.Point(10, 14);
			this.autoLabel2.Name = "autoLabel2";
			this.autoLabel2.Size = new System.Drawing.Size(100, 13);
			this.autoLabel2.TabIndex = 7;
			this.autoLabel2.Text = "New Screen Name:";
			// 
			// txtScreenName
			// 
			this.txtScreenName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
			this.txtScreenName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(193)))), ((int)(((byte)(222)))));
			this.txtScreenName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtScreenName.CausesValidation = false;
			this.txtScreenName.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.txtScreenName.Location = new System.Drawing.Point(114, 10);
			this.txtScreenName.Name = "txtScreenName";
			this.txtScreenName.OverflowIndicatorToolTipText = null;
			this.txtScreenName.Size = new System.Drawing.Size(149, 21);
			this.txtScreenName.TabIndex = 6;
			this.txtScreenName.Validating += new System.ComponentModel.CancelEventHandler(this.txtScreenName_Validating);
			this.txtScreenName.Validated += new System.EventHandler(this.txtScreenName_Validated);
			this.txtScreenName.TextChanged += new System.EventHandler(this.txtScreenName_TextChanged);
			// 
			// btnAddScreen
			// 
			this.btnAddScreen.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.btnAddScreen.Location = new System.Drawing.Point(269, 9);
			this.btnAddScreen.Name = "btnAddScreen";
			this.btnAddScreen.Size = new System.Drawing.Size(101, 23);
			this.btnAddScreen.TabIndex = 5;
			this.btnAddScreen.Text = "Add New Screen";
			this.btnAddScreen.UseVisualStyle = true;
			this.btnAddScreen.Click += new System.EventHandler(this.btnAddScreen_Click);
			// 
			// lblInvalid
			// 
			this.lblInvalid.AutoSize = true;
			this.lblInvalid.ForeColor = System.Drawing.Color.DarkOrange;
			this.lblInvalid.Location = new System.Drawing.Point(391, 14);
			this.lblInvalid.Name = "lblInvalid";
			this.lblInvalid.Size = new System.Drawing.Size(35, 13);
			this.lblInvalid.TabIndex = 8;
			this.lblInvalid.Text = "label1";
			this.lblInvalid.Visible = false;
			// 
			// AddNewScreen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.lblInvalid);
			this.Controls.Add(this.autoLabel2);
			this.Controls.Add(this.txtScreenName);
			this.Controls.Add(this.btnAddScreen);
			this.Name = "AddNewScreen";
			this.Size = new System.Drawing.Size(541, 40);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
