namespace Solvovo.Foundations.Actions.Wizards {
    partial class SearchActionConfigurationWizard {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.wizardControl1 = new Syncfusion.Windows.Forms.Tools.WizardControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.wizardControlScreen1 = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.afGradientPanel1 = new Solvovo.Foundations.UI.AfGradientPanel();
            this.lblActionName = new System.Windows.Forms.Label();
            this.autoLabel1 = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.txtActionName = new Solvovo.Foundations.UI.AfTextBox();
            this.wizardControlScreen2 = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this._thingSelector = new Solvovo.Foundations.Actions.Wizards.UI.ThingSelector();
            this.wizardControlScreen3 = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this._searchStuffSelector = new Solvovo.Foundations.Actions.Wizards.UI.StuffSelector();
            this.wizardControlScreen4 = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this._resultsStuffSelector = new Solvovo.Foundations.Actions.Wizards.UI.StuffSelector();
            this.wizardControlScreen6 = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.afGradientPanel2 = new Solvovo.Foundations.UI.AfGradientPanel();
            this.autoLabel4 = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.lblRootThing = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.ddAttributes = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.autoLabel2 = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.chkDetailsView = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).BeginInit();
            this.wizardControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            this.wizardContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlScreen1)).BeginInit();
            this.wizardControlScreen1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.afGradientPanel1)).BeginInit();
            this.afGradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlScreen2)).BeginInit();
            this.wizardControlScreen2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlScreen3)).BeginInit();
            this.wizardControlScreen3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlScreen4)).BeginInit();
            this.wizardControlScreen4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlScreen6)).BeginInit();
            this.wizardControlScreen6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.afGradientPanel2)).BeginInit();
            this.afGradientPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDetailsView)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.BackButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.wizardControl1.BackButton.CausesValidation = false;
            this.wizardControl1.BackButton.Location = new System.Drawing.Point(598, 501);
            this.wizardControl1.BackButton.Name = "backButton";
            this.wizardControl1.BackButton.Text = "<< &Back";
            this.wizardControl1.BackButton.UseVisualStyleBackColor = false;
            this.wizardControl1.BackButtonCausesValidation = false;
            this.wizardControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(219)))), ((int)(((byte)(240)))));
            this.wizardControl1.Banner = this.pictureBox1;
            this.wizardControl1.BannerPanel = this.gradientPanel1;
            this.wizardControl1.CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.wizardControl1.CancelButton.CausesValidation = false;
            this.wizardControl1.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.wizardControl1.CancelButton.Location = new System.Drawing.Point(518, 501);
            this.wizardControl1.CancelButton.Name = "cancelButton";
            this.wizardControl1.CancelButton.Text = "Cancel";
            this.wizardControl1.Controls.Add(this.wizardContainer1);
            this.wizardControl1.Controls.Add(this.gradientPanel1);
            this.wizardControl1.Description = this.label2;
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.FinishButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.wizardControl1.FinishButton.Location = new System.Drawing.Point(678, 501);
            this.wizardControl1.FinishButton.Name = "finishButton";
            this.wizardControl1.FinishButton.Text = "&Finish";
            this.wizardControl1.FinishButton.Click += new System.EventHandler(this.wizardControl1_FinishButton_Click);
            // 
            // 
            // 
            this.wizardControl1.GridBagLayout.ContainerControl = this.wizardControl1;
            this.wizardControl1.HelpButton.Location = new System.Drawing.Point(678, 501);
            this.wizardControl1.HelpButton.Name = "helpButton";
            this.wizardControl1.HelpButton.Text = "Help";
            this.wizardControl1.HelpButton.Visible = false;
            this.wizardControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.wizardControl1.NextButton.Location = new System.Drawing.Point(593, 501);
            this.wizardControl1.NextButton.Name = "nextButton";
            this.wizardControl1.NextButton.Text = "&Next >>";
            this.wizardControl1.NextButton.Visible = false;
            this.wizardControl1.SelectedWizardPage = this.wizardControlScreen6;
            this.wizardControl1.Size = new System.Drawing.Size(758, 529);
            this.wizardControl1.TabIndex = 1;
            this.wizardControl1.Title = this.label1;
            this.wizardControl1.WizardPageContainer = this.wizardContainer1;
            this.wizardControl1.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
        this.wizardControlScreen1,
        this.wizardControlScreen2,
        this.wizardControlScreen3,
        this.wizardControlScreen4,
        this.wizardControlScreen6};
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(687, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(61, 61);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(219)))), ((int)(((byte)(240)))));
            this.gradientPanel1.BorderColor = System.Drawing.Color.Black;
            this.gradientPanel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.label2);
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(758, 70);
            this.gradientPanel1.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Details View";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.Location = new System.Drawing.Point(20, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(323, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Decide whether to use a details view and which attribute to link to";
            // 
            // wizardContainer1
            // 
            this.wizardContainer1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.wizardContainer1.Controls.Add(this.wizardControlScreen1);
            this.wizardContainer1.Controls.Add(this.wizardControlScreen2);
            this.wizardContainer1.Controls.Add(this.wizardControlScreen3);
            this.wizardContainer1.Controls.Add(this.wizardControlScreen4);
            this.wizardContainer1.Controls.Add(this.wizardControlScreen6);
            this.wizardContainer1.Location = new System.Drawing.Point(0, 70);
            this.wizardContainer1.Name = "wizardContainer1";
            this.wizardContainer1.Size = new System.Drawing.Size(758, 418);
            this.wizardContainer1.TabIndex = 1;
            // 
            // wizardControlScreen1
            // 
            this.wizardControlScreen1.BackVisible = false;
            this.wizardControlScreen1.BorderColor = System.Drawing.Color.Black;
            this.wizardControlScreen1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizardControlScreen1.Controls.Add(this.afGradientPanel1);
            this.wizardControlScreen1.Description = "Give your action a name.";
            this.wizardControlScreen1.FullPage = false;
            this.wizardControlScreen1.HelpVisible = false;
            this.wizardControlScreen1.LayoutName = "Card1";
            this.wizardControlScreen1.Location = new System.Drawing.Point(0, 0);
            this.wizardControlScreen1.Name = "wizardControlScreen1";
            this.wizardControlScreen1.NextPage = this.wizardControlScreen2;
            this.wizardControlScreen1.PreviousPage = null;
            this.wizardControlScreen1.Size = new System.Drawing.Size(758, 418);
            this.wizardControlScreen1.TabIndex = 0;
            this.wizardControlScreen1.Title = "Action Name";
            // 
            // afGradientPanel1
            // 
            this.afGradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(244))))), System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(217)))), ((int)(((byte)(240))))));
            this.afGradientPanel1.BorderColor = System.Drawing.Color.Black;
            this.afGradientPanel1.Controls.Add(this.lblActionName);
            this.afGradientPanel1.Controls.Add(this.autoLabel1);
            this.afGradientPanel1.Controls.Add(this.txtActionName);
            this.afGradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.afGradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.afGradientPanel1.Name = "afGradientPanel1";
            this.afGradientPanel1.Size = new System.Drawing.Size(758, 418);
            this.afGradientPanel1.TabIndex = 2;
            // 
            // lblActionName
            // 
            this.lblActionName.AutoSize = true;
            this.lblActionName.BackColor = System.Drawing.Color.Transparent;
            this.lblActionName.CausesValidation = false;
            this.lblActionName.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblActionName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblActionName.Location = new System.Drawing.Point(293, 114);
            this.lblActionName.Name = "lblActionName";
            this.lblActionName.Size = new System.Drawing.Size(0, 13);
            this.lblActionName.TabIndex = 2;
            this.lblActionName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblActionName.Visible = false;
            // 
            // autoLabel1
            // 
            this.autoLabel1.BackColor = System.Drawing.Color.Transparent;
            this.autoLabel1.DX = -43;
            this.autoLabel1.DY = 4;
            this.autoLabel1.Gap = 5;
            this.autoLabel1.LabeledControl = this.txtActionName;
            this.autoLabel1.Location = new System.Drawing.Point(68, 114);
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
            this.txtActionName.Location = new System.Drawing.Point(111, 110);
            this.txtActionName.Name = "txtActionName";
            this.txtActionName.OverflowIndicatorToolTipText = null;
            this.txtActionName.Size = new System.Drawing.Size(159, 21);
            this.txtActionName.TabIndex = 0;
            this.txtActionName.Validating += new System.ComponentModel.CancelEventHandler(this.txtActionName_Validating);
            this.txtActionName.TextChanged += new System.EventHandler(this.txtActionName_TextChanged);
            // 
            // wizardControlScreen2
            // 
            this.wizardControlScreen2.BorderColor = System.Drawing.Color.Black;
            this.wizardControlScreen2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizardControlScreen2.Controls.Add(this._thingSelector);
            this.wizardControlScreen2.Description = "Please select a Thing from the list that you would like to search for.";
            this.wizardControlScreen2.FullPage = false;
            this.wizardControlScreen2.HelpVisible = false;
            this.wizardControlScreen2.LayoutName = "Card2";
            this.wizardControlScreen2.Location = new System.Drawing.Point(0, 0);
            this.wizardControlScreen2.Name = "wizardControlScreen2";
            this.wizardControlScreen2.NextPage = this.wizardControlScreen3;
            this.wizardControlScreen2.PreviousPage = this.wizardControlScreen1;
            this.wizardControlScreen2.Size = new System.Drawing.Size(758, 418);
            this.wizardControlScreen2.TabIndex = 0;
            this.wizardControlScreen2.Title = "What are you searching for?";
            // 
            // _thingSelector
            // 
            this._thingSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this._thingSelector.Location = new System.Drawing.Point(0, 0);
            this._thingSelector.Name = "_thingSelector";
            this._thingSelector.SelectedThing = null;
            this._thingSelector.Size = new System.Drawing.Size(758, 418);
            this._thingSelector.TabIndex = 0;
            // 
            // wizardControlScreen3
            // 
            this.wizardControlScreen3.BorderColor = System.Drawing.Color.Black;
            this.wizardControlScreen3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizardControlScreen3.Controls.Add(this._searchStuffSelector);
            this.wizardControlScreen3.Description = "Select attributes to search on.";
            this.wizardControlScreen3.FullPage = false;
            this.wizardControlScreen3.HelpVisible = false;
            this.wizardControlScreen3.LayoutName = "Card3";
            this.wizardControlScreen3.Location = new System.Drawing.Point(0, 0);
            this.wizardControlScreen3.Name = "wizardControlScreen3";
            this.wizardControlScreen3.NextPage = this.wizardControlScreen4;
            this.wizardControlScreen3.PreviousPage = this.wizardControlScreen2;
            this.wizardControlScreen3.Size = new System.Drawing.Size(758, 418);
            this.wizardControlScreen3.TabIndex = 1;
            this.wizardControlScreen3.Title = "What would you like to search by?";
            this.wizardControlScreen3.ValidatePage += new System.ComponentModel.CancelEventHandler(this.wizardControlScreen3_ValidatePage);
            this.wizardControlScreen3.PageLoad += new System.EventHandler(this.wizardControlScreen3_PageLoad);
            // 
            // _searchStuffSelector
            // 
            this._searchStuffSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this._searchStuffSelector.Location = new System.Drawing.Point(0, 0);
            this._searchStuffSelector.Name = "_searchStuffSelector";
            this._searchStuffSelector.Size = new System.Drawing.Size(758, 418);
            this._searchStuffSelector.TabIndex = 0;
            // 
            // wizardControlScreen4
            // 
            this.wizardControlScreen4.BorderColor = System.Drawing.Color.Black;
            this.wizardControlScreen4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizardControlScreen4.Controls.Add(this._resultsStuffSelector);
            this.wizardControlScreen4.Description = "Please select the attributes that you would to be displayed in the Search Results" +
                ".";
            this.wizardControlScreen4.FinishVisible = false;
            this.wizardControlScreen4.FullPage = false;
            this.wizardControlScreen4.HelpVisible = false;
            this.wizardControlScreen4.LayoutName = "Card4";
            this.wizardControlScreen4.Location = new System.Drawing.Point(0, 0);
            this.wizardControlScreen4.Name = "wizardControlScreen4";
            this.wizardControlScreen4.NextPage = this.wizardControlScreen6;
            this.wizardControlScreen4.PreviousPage = this.wizardControlScreen3;
            this.wizardControlScreen4.Size = new System.Drawing.Size(758, 418);
            this.wizardControlScreen4.TabIndex = 2;
            this.wizardControlScreen4.Title = "What attributes would you like to display as results?";
            // 
            // _resultsStuffSelector
            // 
            this._resultsStuffSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this._resultsStuffSelector.Location = new System.Drawing.Point(0, 0);
            this._resultsStuffSelector.Name = "_resultsStuffSelector";
            this._resultsStuffSelector.Size = new System.Drawing.Size(758, 418);
            this._resultsStuffSelector.TabIndex = 0;
            // 
            // wizardControlScreen6
            // 
            this.wizardControlScreen6.BorderColor = System.Drawing.Color.Black;
            this.wizardControlScreen6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizardControlScreen6.CancelOverFinish = false;
            this.wizardControlScreen6.Controls.Add(this.afGradientPanel2);
            this.wizardControlScreen6.Description = "Decide whether to use a details view and which attribute to link to";
            this.wizardControlScreen6.FullPage = false;
            this.wizardControlScreen6.HelpVisible = false;
            this.wizardControlScreen6.LayoutName = "Card5";
            this.wizardControlScreen6.Location = new System.Drawing.Point(0, 0);
            this.wizardControlScreen6.Name = "wizardControlScreen6";
            this.wizardControlScreen6.NextPage = null;
            this.wizardControlScreen6.NextVisible = false;
            this.wizardControlScreen6.PreviousPage = this.wizardControlScreen4;
            this.wizardControlScreen6.Size = new System.Drawing.Size(758, 418);
            this.wizardControlScreen6.TabIndex = 4;
            this.wizardControlScreen6.Title = "Details View";
            this.wizardControlScreen6.PageLoad += new System.EventHandler(this.wizardControlScreen6_PageLoad);
            // 
            // afGradientPanel2
            // 
            this.afGradientPanel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(244))))), System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(217)))), ((int)(((byte)(240))))));
            this.afGradientPanel2.BorderColor = System.Drawing.Color.Black;
            this.afGradientPanel2.Controls.Add(this.autoLabel4);
            this.afGradientPanel2.Controls.Add(this.lblRootThing);
            this.afGradientPanel2.Controls.Add(this.ddAttributes);
            this.afGradientPanel2.Controls.Add(this.autoLabel2);
            this.afGradientPanel2.Controls.Add(this.chkDetailsView);
            this.afGradientPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.afGradientPanel2.Location = new System.Drawing.Point(0, 0);
            this.afGradientPanel2.Name = "afGradientPanel2";
            this.afGradientPanel2.Size = new System.Drawing.Size(758, 418);
            this.afGradientPanel2.TabIndex = 0;
            // 
            // autoLabel4
            // 
            this.autoLabel4.BackColor = System.Drawing.Color.Transparent;
            this.autoLabel4.DX = 0;
            this.autoLabel4.DY = 0;
            this.autoLabel4.Location = new System.Drawing.Point(120, 133);
            this.autoLabel4.Name = "autoLabel4";
            this.autoLabel4.Size = new System.Drawing.Size(63, 13);
            this.autoLabel4.TabIndex = 5;
            this.autoLabel4.Text = "Root Thing:";
            // 
            // lblRootThing
            // 
            this.lblRootThing.BackColor = System.Drawing.Color.Transparent;
            this.lblRootThing.DX = 0;
            this.lblRootThing.DY = 0;
            this.lblRootThing.Location = new System.Drawing.Point(189, 133);
            this.lblRootThing.Name = "lblRootThing";
            this.lblRootThing.Size = new System.Drawing.Size(0, 13);
            this.lblRootThing.TabIndex = 4;
            // 
            // ddAttributes
            // 
            this.ddAttributes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.ddAttributes.DisplayMember = "\"Name\"";
            this.ddAttributes.IgnoreThemeBackground = true;
            this.ddAttributes.Location = new System.Drawing.Point(120, 159);
            this.ddAttributes.Name = "ddAttributes";
            this.ddAttributes.Size = new System.Drawing.Size(290, 22);
            this.ddAttributes.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.ddAttributes.SuppressDropDownEvent = false;
            this.ddAttributes.TabIndex = 3;
            // 
            // autoLabel2
            // 
            this.autoLabel2.BackColor = System.Drawing.Color.Transparent;
            this.autoLabel2.DX = -92;
            this.autoLabel2.DY = 4;
            this.autoLabel2.LabeledControl = this.ddAttributes;
            this.autoLabel2.Location = new System.Drawing.Point(28, 163);
            this.autoLabel2.Name = "autoLabel2";
            this.autoLabel2.Size = new System.Drawing.Size(88, 13);
            this.autoLabel2.TabIndex = 2;
            this.autoLabel2.Text = "Attribute to Link:";
            // 
            // chkDetailsView
            // 
            this.chkDetailsView.BackColor = System.Drawing.Color.Transparent;
            this.chkDetailsView.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.chkDetailsView.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.chkDetailsView.GradientStart = System.Drawing.SystemColors.Control;
            this.chkDetailsView.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.chkDetailsView.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.chkDetailsView.Location = new System.Drawing.Point(32, 92);
            this.chkDetailsView.Name = "chkDetailsView";
            this.chkDetailsView.ShadowColor = System.Drawing.Color.Black;
            this.chkDetailsView.ShadowOffset = new System.Drawing.Point(2, 2);
            this.chkDetailsView.Size = new System.Drawing.Size(150, 21);
            this.chkDetailsView.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Office2007;
            this.chkDetailsView.TabIndex = 0;
            this.chkDetailsView.Text = "Add a Details View";
            this.chkDetailsView.ThemesEnabled = false;
            this.chkDetailsView.CheckStateChanged += new System.EventHandler(this.chkDetailsView_CheckStateChanged);
            // 
            // SearchActionConfigurationWizard
            // 
            this.AcceptButton = this.wizardControl1.NextButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.wizardControl1.CancelButton;
            this.ClientSize = new System.Drawing.Size(758, 529);
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SearchActionConfigurationWizard";
            this.Text = "Search Action Configuration";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.wizardContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlScreen1)).EndInit();
            this.wizardControlScreen1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.afGradientPanel1)).EndInit();
            this.afGradientPanel1.ResumeLayout(false);
            this.afGradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlScreen2)).EndInit();
            this.wizardControlScreen2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlScreen3)).EndInit();
            this.wizardControlScreen3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlScreen4)).EndInit();
            this.wizardControlScreen4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlScreen6)).EndInit();
            this.wizardControlScreen6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.afGradientPanel2)).EndInit();
            this.afGradientPanel2.ResumeLayout(false);
            this.afGradientPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDetailsView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Syncfusion.Windows.Forms.Tools.WizardControl wizardControl1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Syncfusion.Windows.Forms.Tools.WizardContainer wizardContainer1;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlScreen2;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlScreen3;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlScreen4;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlScreen1;
        private Solvovo.Foundations.UI.AfTextBox txtActionName;
        private Solvovo.Foundations.UI.AfGradientPanel afGradientPanel1;
        private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel1;
        private System.Windows.Forms.Label lblActionName;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlScreen6;
        private Solvovo.Foundations.UI.AfGradientPanel afGradientPanel2;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkDetailsView;
        private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel2;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv ddAttributes;
        private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel4;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblRootThing;
        private Solvovo.Foundations.Actions.Wizards.UI.ThingSelector _thingSelector;
        private Solvovo.Foundations.Actions.Wizards.UI.StuffSelector _searchStuffSelector;
        private Solvovo.Foundations.Actions.Wizards.UI.StuffSelector _resultsStuffSelector;

    }
}
