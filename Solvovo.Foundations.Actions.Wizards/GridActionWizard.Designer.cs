namespace Solvovo.Foundations.Actions.Wizards
{
    partial class GridActionWizard
    {
        private Syncfusion.Windows.Forms.Tools.WizardControl wizardControl1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Syncfusion.Windows.Forms.Tools.WizardContainer wizardContainer1;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlPage2;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlPage1;
        private Solvovo.Foundations.UI.AfGradientPanel afGradientPanel1;
        private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel1;
        private Solvovo.Foundations.UI.AfTextBox txtActionName;
        private Solvovo.Foundations.Actions.Wizards.UI.ThingSelector thingSelector1;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlPage3;
        private Solvovo.Foundations.UI.AfGradientPanel afGradientPanel2;
        private System.Windows.Forms.Label lblActionName;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLinkGridItems;
        private Syncfusion.Windows.Forms.Tools.RadioButtonAdv radCustomColumn;
        private Syncfusion.Windows.Forms.Tools.RadioButtonAdv radUseSelectColum;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv ddThingScalars;
        private Solvovo.Foundations.UI.Seperator seperator1;
        private Syncfusion.Windows.Forms.Tools.GradientPanel pnlGridItems;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv ddGridItemScreen;
        private Solvovo.Foundations.Actions.Wizards.UI_Pieces.AddNewScreen addNewScreen1;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlPage4;
        private Solvovo.Foundations.UI.AfGradientPanel afGradientPanel3;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkAllowAddNew;
        private Syncfusion.Windows.Forms.Tools.GradientPanel pnlAddNew;
        private Solvovo.Foundations.UI.Seperator seperator2;
        private Syncfusion.Windows.Forms.Tools.RadioButtonAdv radUseAnotherScreen;
        private Syncfusion.Windows.Forms.Tools.RadioButtonAdv radUseDetailsView;
        private System.Windows.Forms.Label lblHowAdd;
        private Solvovo.Foundations.UI.Seperator seperator3;
        private Syncfusion.Windows.Forms.Tools.GradientPanel pnlAddNewDiffScreen;
        private Solvovo.Foundations.UI.Seperator seperator4;
        private Solvovo.Foundations.Actions.Wizards.UI_Pieces.AddNewScreen addNewScreen2;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv ddAddNewDiffScreen;
        private System.Windows.Forms.Label lblAddNewDiffScreen;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkDeleteColumn;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.components = new System.ComponentModel.Container();
            this.wizardControl1 = new Syncfusion.Windows.Forms.Tools.WizardControl();
            this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.wizardControlPage1 = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.afGradientPanel1 = new Solvovo.Foundations.UI.AfGradientPanel();
            this.lblActionName = new System.Windows.Forms.Label();
            this.autoLabel1 = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.txtActionName = new Solvovo.Foundations.UI.AfTextBox();
            this.wizardControlPage2 = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.thingSelector1 = new Solvovo.Foundations.Actions.Wizards.UI.ThingSelector();
            this.wizardControlPage3 = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.afGradientPanel2 = new Solvovo.Foundations.UI.AfGradientPanel();
            this.pnlGridItems = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.seperator3 = new Solvovo.Foundations.UI.Seperator();
            this.addNewScreen1 = new Solvovo.Foundations.Actions.Wizards.UI_Pieces.AddNewScreen();
            this.ddGridItemScreen = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.radUseSelectColum = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.seperator1 = new Solvovo.Foundations.UI.Seperator();
            this.ddThingScalars = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.radCustomColumn = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.chkLinkGridItems = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.wizardControlPage4 = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.afGradientPanel3 = new Solvovo.Foundations.UI.AfGradientPanel();
            this.pnlAddNew = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.pnlAddNewDiffScreen = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.seperator4 = new Solvovo.Foundations.UI.Seperator();
            this.addNewScreen2 = new Solvovo.Foundations.Actions.Wizards.UI_Pieces.AddNewScreen();
            this.ddAddNewDiffScreen = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblAddNewDiffScreen = new System.Windows.Forms.Label();
            this.lblHowAdd = new System.Windows.Forms.Label();
            this.radUseAnotherScreen = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.radUseDetailsView = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.seperator2 = new Solvovo.Foundations.UI.Seperator();
            this.chkAllowAddNew = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkDeleteColumn = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).BeginInit();
            this.wizardControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.wizardContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPage1)).BeginInit();
            this.wizardControlPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.afGradientPanel1)).BeginInit();
            this.afGradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPage2)).BeginInit();
            this.wizardControlPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPage3)).BeginInit();
            this.wizardControlPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.afGradientPanel2)).BeginInit();
            this.afGradientPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlGridItems)).BeginInit();
            this.pnlGridItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddGridItemScreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radUseSelectColum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddThingScalars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCustomColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLinkGridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPage4)).BeginInit();
            this.wizardControlPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.afGradientPanel3)).BeginInit();
            this.afGradientPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddNew)).BeginInit();
            this.pnlAddNew.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddNewDiffScreen)).BeginInit();
            this.pnlAddNewDiffScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddAddNewDiffScreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radUseAnotherScreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radUseDetailsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowAddNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeleteColumn)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardControl1.BackButton.Location = new System.Drawing.Point(468, 413);
            this.wizardControl1.BackButton.Name = "backButton";
            this.wizardControl1.BackButton.Text = "<< &Back";
            this.wizardControl1.BackColor = System.Drawing.Color.FromArgb(198, 219, 240);
            this.wizardControl1.Banner = null;
            this.wizardControl1.BannerPanel = this.gradientPanel1;
            this.wizardControl1.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardControl1.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.wizardControl1.CancelButton.Location = new System.Drawing.Point(388, 413);
            this.wizardControl1.CancelButton.Name = "cancelButton";
            this.wizardControl1.CancelButton.Text = "Cancel";
            this.wizardControl1.CancelButton.Click += new System.EventHandler(this.wizardControl1_CancelButton_Click);
            this.wizardControl1.Controls.Add(this.wizardContainer1);
            this.wizardControl1.Controls.Add(this.gradientPanel1);
            this.wizardControl1.Description = this.label2;
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.FinishButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardControl1.FinishButton.Location = new System.Drawing.Point(623, 413);
            this.wizardControl1.FinishButton.Name = "finishButton";
            this.wizardControl1.FinishButton.Text = "&Finish";
            this.wizardControl1.FinishButton.Click += new System.EventHandler(this.wizardControl1_FinishButton_Click);
            this.wizardControl1.GridBagLayout.ContainerControl = this.wizardControl1;
            this.wizardControl1.HelpButton.Location = new System.Drawing.Point(623, 413);
            this.wizardControl1.HelpButton.Name = "helpButton";
            this.wizardControl1.HelpButton.Text = "Help";
            this.wizardControl1.HelpButton.Visible = false;
            this.wizardControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardControl1.NextButton.Location = new System.Drawing.Point(543, 413);
            this.wizardControl1.NextButton.Name = "nextButton";
            this.wizardControl1.NextButton.Text = "&Next >>";
            this.wizardControl1.SelectedWizardPage = this.wizardControlPage3;
            this.wizardControl1.Size = new System.Drawing.Size(703, 441);
            this.wizardControl1.TabIndex = 0;
            this.wizardControl1.Title = this.label1;
            this.wizardControl1.WizardPageContainer = this.wizardContainer1;
            this.wizardControl1.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
            this.wizardControlPage1,
            this.wizardControlPage2,
            this.wizardControlPage3,
            this.wizardControlPage4};
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(198, 219, 240);
            this.gradientPanel1.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.gradientPanel1.BorderColor = System.Drawing.Color.Black;
            this.gradientPanel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.label2);
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(703, 70);
            this.gradientPanel1.TabIndex = 11;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(632, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(61, 61);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(129, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Link to other Screens";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.Location = new System.Drawing.Point(20, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(151, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Link list items to other screens";
            // 
            // wizardContainer1
            // 
            this.wizardContainer1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.wizardContainer1.Controls.Add(this.wizardControlPage1);
            this.wizardContainer1.Controls.Add(this.wizardControlPage2);
            this.wizardContainer1.Controls.Add(this.wizardControlPage3);
            this.wizardContainer1.Controls.Add(this.wizardControlPage4);
            this.wizardContainer1.Location = new System.Drawing.Point(0, 70);
            this.wizardContainer1.Name = "wizardContainer1";
            this.wizardContainer1.Size = new System.Drawing.Size(703, 330);
            this.wizardContainer1.TabIndex = 1;
            // 
            // wizardControlPage1
            // 
            this.wizardControlPage1.BackVisible = false;
            this.wizardControlPage1.BorderColor = System.Drawing.Color.Black;
            this.wizardControlPage1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizardControlPage1.Controls.Add(this.afGradientPanel1);
            this.wizardControlPage1.Description = "Give your List Action a name.";
            this.wizardControlPage1.FullPage = false;
            this.wizardControlPage1.HelpVisible = false;
            this.wizardControlPage1.LayoutName = "Card1";
            this.wizardControlPage1.Location = new System.Drawing.Point(0, 0);
            this.wizardControlPage1.Name = "wizardControlPage1";
            this.wizardControlPage1.NextPage = this.wizardControlPage2;
            this.wizardControlPage1.PreviousPage = null;
            this.wizardControlPage1.Size = new System.Drawing.Size(703, 330);
            this.wizardControlPage1.TabIndex = 0;
            this.wizardControlPage1.Title = "Action Name";
            // 
            // afGradientPanel1
            // 
            this.afGradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo((Syncfusion.Drawing.GradientStyle)6, System.Drawing.Color.FromArgb(223, 233, 244), System.Drawing.Color.FromArgb(195, 217, 240));
            this.afGradientPanel1.BorderColor = System.Drawing.Color.Black;
            this.afGradientPanel1.Controls.Add(this.lblActionName);
            this.afGradientPanel1.Controls.Add(this.autoLabel1);
            this.afGradientPanel1.Controls.Add(this.txtActionName);
            this.afGradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.afGradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.afGradientPanel1.Name = "afGradientPanel1";
            this.afGradientPanel1.Size = new System.Drawing.Size(703, 330);
            this.afGradientPanel1.TabIndex = 0;
            // 
            // lblActionName
            // 
            this.lblActionName.AutoSize = true;
            this.lblActionName.BackColor = System.Drawing.Color.Transparent;
            this.lblActionName.CausesValidation = false;
            this.lblActionName.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblActionName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblActionName.Location = new System.Drawing.Point(298, 110);
            this.lblActionName.Name = "lblActionName";
            this.lblActionName.Size = new System.Drawing.Size(0, 13);
            this.lblActionName.TabIndex = 4;
            this.lblActionName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblActionName.Visible = false;
            // 
            // autoLabel1
            // 
            this.autoLabel1.BackColor = System.Drawing.Color.Transparent;
            this.autoLabel1.DX = -42;
            this.autoLabel1.DY = 4;
            this.autoLabel1.LabeledControl = this.txtActionName;
            this.autoLabel1.Location = new System.Drawing.Point(31, 109);
            this.autoLabel1.Name = "autoLabel1";
            this.autoLabel1.Size = new System.Drawing.Size(38, 13);
            this.autoLabel1.TabIndex = 3;
            this.autoLabel1.Text = "Name:";
            // 
            // txtActionName
            // 
            this.txtActionName.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtActionName.BorderColor = System.Drawing.Color.FromArgb(171, 193, 222);
            this.txtActionName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtActionName.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtActionName.Location = new System.Drawing.Point(73, 105);
            this.txtActionName.Name = "txtActionName";
            this.txtActionName.OverflowIndicatorToolTipText = null;
            this.txtActionName.Size = new System.Drawing.Size(187, 21);
            this.txtActionName.TabIndex = 2;
            this.txtActionName.Validating += new System.ComponentModel.CancelEventHandler(this.txtActionName_Validating);
            this.txtActionName.TextChanged += new System.EventHandler(this.txtActionName_TextChanged);
            // 
            // wizardControlPage2
            // 
            this.wizardControlPage2.BorderColor = System.Drawing.Color.Black;
            this.wizardControlPage2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizardControlPage2.Controls.Add(this.thingSelector1);
            this.wizardControlPage2.Description = "Select a Thing to associate with the list";
            this.wizardControlPage2.FullPage = false;
            this.wizardControlPage2.HelpVisible = false;
            this.wizardControlPage2.LayoutName = "Card2";
            this.wizardControlPage2.Location = new System.Drawing.Point(0, 0);
            this.wizardControlPage2.Name = "wizardControlPage2";
            this.wizardControlPage2.NextPage = this.wizardControlPage3;
            this.wizardControlPage2.PreviousPage = this.wizardControlPage1;
            this.wizardControlPage2.Size = new System.Drawing.Size(703, 330);
            this.wizardControlPage2.TabIndex = 1;
            this.wizardControlPage2.Title = "Select a Thing";
            // 
            // thingSelector1
            // 
            this.thingSelector1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thingSelector1.Location = new System.Drawing.Point(0, 0);
            this.thingSelector1.Name = "thingSelector1";
            this.thingSelector1.SelectedThing = null;
            this.thingSelector1.Size = new System.Drawing.Size(703, 330);
            this.thingSelector1.TabIndex = 0;
            // 
            // wizardControlPage3
            // 
            this.wizardControlPage3.BorderColor = System.Drawing.Color.Black;
            this.wizardControlPage3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizardControlPage3.CancelOverFinish = false;
            this.wizardControlPage3.Controls.Add(this.afGradientPanel2);
            this.wizardControlPage3.Description = "Link list items to other screens";
            this.wizardControlPage3.FullPage = false;
            this.wizardControlPage3.HelpVisible = false;
            this.wizardControlPage3.LayoutName = "Card3";
            this.wizardControlPage3.Location = new System.Drawing.Point(0, 0);
            this.wizardControlPage3.Name = "wizardControlPage3";
            this.wizardControlPage3.NextPage = this.wizardControlPage4;
            this.wizardControlPage3.PreviousPage = this.wizardControlPage2;
            this.wizardControlPage3.Size = new System.Drawing.Size(703, 330);
            this.wizardControlPage3.TabIndex = 2;
            this.wizardControlPage3.Title = "Link to other Screens";
            this.wizardControlPage3.PageLoad += new System.EventHandler(this.wizardControlPage3_PageLoad);
            // 
            // afGradientPanel2
            // 
            this.afGradientPanel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo((Syncfusion.Drawing.GradientStyle)6, System.Drawing.Color.FromArgb(223, 233, 244), System.Drawing.Color.FromArgb(195, 217, 240));
            this.afGradientPanel2.BorderColor = System.Drawing.Color.Black;
            this.afGradientPanel2.Controls.Add(this.chkDeleteColumn);
            this.afGradientPanel2.Controls.Add(this.pnlGridItems);
            this.afGradientPanel2.Controls.Add(this.chkLinkGridItems);
            this.afGradientPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.afGradientPanel2.Location = new System.Drawing.Point(0, 0);
            this.afGradientPanel2.Name = "afGradientPanel2";
            this.afGradientPanel2.Size = new System.Drawing.Size(703, 330);
            this.afGradientPanel2.TabIndex = 0;
            // 
            // pnlGridItems
            // 
            this.pnlGridItems.BackColor = System.Drawing.Color.Transparent;
            this.pnlGridItems.BorderColor = System.Drawing.Color.Black;
            this.pnlGridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pnlGridItems.Controls.Add(this.seperator3);
            this.pnlGridItems.Controls.Add(this.addNewScreen1);
            this.pnlGridItems.Controls.Add(this.ddGridItemScreen);
            this.pnlGridItems.Controls.Add(this.label4);
            this.pnlGridItems.Controls.Add(this.label3);
            this.pnlGridItems.Controls.Add(this.radUseSelectColum);
            this.pnlGridItems.Controls.Add(this.seperator1);
            this.pnlGridItems.Controls.Add(this.ddThingScalars);
            this.pnlGridItems.Controls.Add(this.radCustomColumn);
            this.pnlGridItems.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlGridItems.Location = new System.Drawing.Point(0, 72);
            this.pnlGridItems.Name = "pnlGridItems";
            this.pnlGridItems.Size = new System.Drawing.Size(699, 254);
            this.pnlGridItems.TabIndex = 11;
            this.pnlGridItems.Visible = false;
            // 
            // seperator3
            // 
            this.seperator3.BackColor = System.Drawing.Color.Transparent;
            this.seperator3.Location = new System.Drawing.Point(7, 202);
            this.seperator3.MinimumSize = new System.Drawing.Size(10, 3);
            this.seperator3.Name = "seperator3";
            this.seperator3.Size = new System.Drawing.Size(685, 3);
            this.seperator3.TabIndex = 11;
            // 
            // addNewScreen1
            // 
            this.addNewScreen1.BackColor = System.Drawing.Color.Transparent;
            this.addNewScreen1.Location = new System.Drawing.Point(72, 211);
            this.addNewScreen1.Name = "addNewScreen1";
            this.addNewScreen1.Size = new System.Drawing.Size(541, 40);
            this.addNewScreen1.TabIndex = 14;
            // 
            // ddGridItemScreen
            // 
            this.ddGridItemScreen.AllowNewText = false;
            this.ddGridItemScreen.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.ddGridItemScreen.IgnoreThemeBackground = true;
            this.ddGridItemScreen.Location = new System.Drawing.Point(72, 160);
            this.ddGridItemScreen.MaxDropDownItems = 10;
            this.ddGridItemScreen.Name = "ddGridItemScreen";
            this.ddGridItemScreen.Size = new System.Drawing.Size(207, 22);
            this.ddGridItemScreen.Style = (Syncfusion.Windows.Forms.VisualStyle)4;
            this.ddGridItemScreen.SuppressDropDownEvent = false;
            this.ddGridItemScreen.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 132);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(183, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Which screen do you want to link to?";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(192, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "How do you want to link each list item?";
            // 
            // radUseSelectColum
            // 
            this.radUseSelectColum.BackColor = System.Drawing.Color.Transparent;
            this.radUseSelectColum.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.radUseSelectColum.Checked = true;
            this.radUseSelectColum.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.radUseSelectColum.GradientStart = System.Drawing.SystemColors.Control;
            this.radUseSelectColum.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.radUseSelectColum.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.radUseSelectColum.Location = new System.Drawing.Point(72, 59);
            this.radUseSelectColum.Name = "radUseSelectColum";
            this.radUseSelectColum.ShadowColor = System.Drawing.Color.Black;
            this.radUseSelectColum.ShadowOffset = new System.Drawing.Point(2, 2);
            this.radUseSelectColum.Size = new System.Drawing.Size(277, 21);
            this.radUseSelectColum.Style = (Syncfusion.Windows.Forms.Tools.RadioButtonAdvStyle)1;
            this.radUseSelectColum.TabIndex = 7;
            this.radUseSelectColum.Text = "Use a Select column in the list as the link";
            this.radUseSelectColum.ThemesEnabled = false;
            // 
            // seperator1
            // 
            this.seperator1.BackColor = System.Drawing.Color.Transparent;
            this.seperator1.Location = new System.Drawing.Point(7, 12);
            this.seperator1.MinimumSize = new System.Drawing.Size(10, 3);
            this.seperator1.Name = "seperator1";
            this.seperator1.Size = new System.Drawing.Size(685, 3);
            this.seperator1.TabIndex = 10;
            // 
            // ddThingScalars
            // 
            this.ddThingScalars.AllowNewText = false;
            this.ddThingScalars.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.ddThingScalars.IgnoreThemeBackground = true;
            this.ddThingScalars.Location = new System.Drawing.Point(349, 86);
            this.ddThingScalars.MaxDropDownItems = 10;
            this.ddThingScalars.Name = "ddThingScalars";
            this.ddThingScalars.Size = new System.Drawing.Size(207, 22);
            this.ddThingScalars.Style = (Syncfusion.Windows.Forms.VisualStyle)4;
            this.ddThingScalars.SuppressDropDownEvent = false;
            this.ddThingScalars.TabIndex = 9;
            // 
            // radCustomColumn
            // 
            this.radCustomColumn.BackColor = System.Drawing.Color.Transparent;
            this.radCustomColumn.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.radCustomColumn.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.radCustomColumn.GradientStart = System.Drawing.SystemColors.Control;
            this.radCustomColumn.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.radCustomColumn.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.radCustomColumn.Location = new System.Drawing.Point(72, 86);
            this.radCustomColumn.Name = "radCustomColumn";
            this.radCustomColumn.ShadowColor = System.Drawing.Color.Black;
            this.radCustomColumn.ShadowOffset = new System.Drawing.Point(2, 2);
            this.radCustomColumn.Size = new System.Drawing.Size(271, 21);
            this.radCustomColumn.Style = (Syncfusion.Windows.Forms.Tools.RadioButtonAdvStyle)1;
            this.radCustomColumn.TabIndex = 8;
            this.radCustomColumn.ThemesEnabled = false;
            // 
            // chkLinkGridItems
            // 
            this.chkLinkGridItems.BackColor = System.Drawing.Color.Transparent;
            this.chkLinkGridItems.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.chkLinkGridItems.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.chkLinkGridItems.GradientStart = System.Drawing.SystemColors.Control;
            this.chkLinkGridItems.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.chkLinkGridItems.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.chkLinkGridItems.Location = new System.Drawing.Point(21, 45);
            this.chkLinkGridItems.Name = "chkLinkGridItems";
            this.chkLinkGridItems.ShadowColor = System.Drawing.Color.Black;
            this.chkLinkGridItems.ShadowOffset = new System.Drawing.Point(2, 2);
            this.chkLinkGridItems.Size = new System.Drawing.Size(230, 21);
            this.chkLinkGridItems.Style = (Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle)1;
            this.chkLinkGridItems.TabIndex = 5;
            this.chkLinkGridItems.Text = "Link list items to another screen";
            this.chkLinkGridItems.ThemesEnabled = false;
            this.chkLinkGridItems.CheckStateChanged += new System.EventHandler(this.chkLinkGridItems_CheckStateChanged);
            // 
            // wizardControlPage4
            // 
            this.wizardControlPage4.BorderColor = System.Drawing.Color.Black;
            this.wizardControlPage4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizardControlPage4.CancelOverFinish = false;
            this.wizardControlPage4.Controls.Add(this.afGradientPanel3);
            this.wizardControlPage4.Description = "Use details view on the same Screen?";
            this.wizardControlPage4.FullPage = false;
            this.wizardControlPage4.HelpVisible = false;
            this.wizardControlPage4.LayoutName = "Card4";
            this.wizardControlPage4.Location = new System.Drawing.Point(0, 0);
            this.wizardControlPage4.Name = "wizardControlPage4";
            this.wizardControlPage4.NextPage = null;
            this.wizardControlPage4.NextVisible = false;
            this.wizardControlPage4.PreviousPage = this.wizardControlPage3;
            this.wizardControlPage4.Size = new System.Drawing.Size(703, 330);
            this.wizardControlPage4.TabIndex = 3;
            this.wizardControlPage4.Title = "Details View";
            // 
            // afGradientPanel3
            // 
            this.afGradientPanel3.BackgroundColor = new Syncfusion.Drawing.BrushInfo((Syncfusion.Drawing.GradientStyle)6, System.Drawing.Color.FromArgb(223, 233, 244), System.Drawing.Color.FromArgb(195, 217, 240));
            this.afGradientPanel3.BorderColor = System.Drawing.Color.Black;
            this.afGradientPanel3.Controls.Add(this.pnlAddNew);
            this.afGradientPanel3.Controls.Add(this.chkAllowAddNew);
            this.afGradientPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.afGradientPanel3.Location = new System.Drawing.Point(0, 0);
            this.afGradientPanel3.Name = "afGradientPanel3";
            this.afGradientPanel3.Size = new System.Drawing.Size(703, 330);
            this.afGradientPanel3.TabIndex = 0;
            // 
            // pnlAddNew
            // 
            this.pnlAddNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlAddNew.BorderColor = System.Drawing.Color.Black;
            this.pnlAddNew.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pnlAddNew.Controls.Add(this.pnlAddNewDiffScreen);
            this.pnlAddNew.Controls.Add(this.lblHowAdd);
            this.pnlAddNew.Controls.Add(this.radUseAnotherScreen);
            this.pnlAddNew.Controls.Add(this.radUseDetailsView);
            this.pnlAddNew.Controls.Add(this.seperator2);
            this.pnlAddNew.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAddNew.Location = new System.Drawing.Point(0, 74);
            this.pnlAddNew.Name = "pnlAddNew";
            this.pnlAddNew.Size = new System.Drawing.Size(699, 252);
            this.pnlAddNew.TabIndex = 1;
            this.pnlAddNew.Visible = false;
            // 
            // pnlAddNewDiffScreen
            // 
            this.pnlAddNewDiffScreen.BorderColor = System.Drawing.Color.Black;
            this.pnlAddNewDiffScreen.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pnlAddNewDiffScreen.Controls.Add(this.seperator4);
            this.pnlAddNewDiffScreen.Controls.Add(this.addNewScreen2);
            this.pnlAddNewDiffScreen.Controls.Add(this.ddAddNewDiffScreen);
            this.pnlAddNewDiffScreen.Controls.Add(this.lblAddNewDiffScreen);
            this.pnlAddNewDiffScreen.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAddNewDiffScreen.Location = new System.Drawing.Point(0, 112);
            this.pnlAddNewDiffScreen.Name = "pnlAddNewDiffScreen";
            this.pnlAddNewDiffScreen.Size = new System.Drawing.Size(699, 140);
            this.pnlAddNewDiffScreen.TabIndex = 4;
            this.pnlAddNewDiffScreen.Visible = false;
            // 
            // seperator4
            // 
            this.seperator4.BackColor = System.Drawing.Color.Transparent;
            this.seperator4.Location = new System.Drawing.Point(7, 81);
            this.seperator4.MinimumSize = new System.Drawing.Size(10, 3);
            this.seperator4.Name = "seperator4";
            this.seperator4.Size = new System.Drawing.Size(685, 3);
            this.seperator4.TabIndex = 15;
            // 
            // addNewScreen2
            // 
            this.addNewScreen2.BackColor = System.Drawing.Color.Transparent;
            this.addNewScreen2.Location = new System.Drawing.Point(72, 90);
            this.addNewScreen2.Name = "addNewScreen2";
            this.addNewScreen2.Size = new System.Drawing.Size(541, 40);
            this.addNewScreen2.TabIndex = 18;
            // 
            // ddAddNewDiffScreen
            // 
            this.ddAddNewDiffScreen.AllowNewText = false;
            this.ddAddNewDiffScreen.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.ddAddNewDiffScreen.IgnoreThemeBackground = true;
            this.ddAddNewDiffScreen.Location = new System.Drawing.Point(72, 39);
            this.ddAddNewDiffScreen.MaxDropDownItems = 10;
            this.ddAddNewDiffScreen.Name = "ddAddNewDiffScreen";
            this.ddAddNewDiffScreen.Size = new System.Drawing.Size(207, 22);
            this.ddAddNewDiffScreen.Style = (Syncfusion.Windows.Forms.VisualStyle)4;
            this.ddAddNewDiffScreen.SuppressDropDownEvent = false;
            this.ddAddNewDiffScreen.TabIndex = 17;
            // 
            // lblAddNewDiffScreen
            // 
            this.lblAddNewDiffScreen.AutoSize = true;
            this.lblAddNewDiffScreen.Location = new System.Drawing.Point(38, 11);
            this.lblAddNewDiffScreen.Name = "lblAddNewDiffScreen";
            this.lblAddNewDiffScreen.Size = new System.Drawing.Size(183, 13);
            this.lblAddNewDiffScreen.TabIndex = 16;
            this.lblAddNewDiffScreen.Text = "Which screen do you want to link to?";
            // 
            // lblHowAdd
            // 
            this.lblHowAdd.AutoSize = true;
            this.lblHowAdd.Location = new System.Drawing.Point(27, 29);
            this.lblHowAdd.Name = "lblHowAdd";
            this.lblHowAdd.Size = new System.Drawing.Size(35, 13);
            this.lblHowAdd.TabIndex = 3;
            this.lblHowAdd.Text = "label5";
            // 
            // radUseAnotherScreen
            // 
            this.radUseAnotherScreen.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.radUseAnotherScreen.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.radUseAnotherScreen.GradientStart = System.Drawing.SystemColors.Control;
            this.radUseAnotherScreen.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.radUseAnotherScreen.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.radUseAnotherScreen.Location = new System.Drawing.Point(44, 85);
            this.radUseAnotherScreen.Name = "radUseAnotherScreen";
            this.radUseAnotherScreen.ShadowColor = System.Drawing.Color.Black;
            this.radUseAnotherScreen.ShadowOffset = new System.Drawing.Point(2, 2);
            this.radUseAnotherScreen.Size = new System.Drawing.Size(150, 21);
            this.radUseAnotherScreen.Style = (Syncfusion.Windows.Forms.Tools.RadioButtonAdvStyle)1;
            this.radUseAnotherScreen.TabIndex = 2;
            this.radUseAnotherScreen.Text = "Use a different screen";
            this.radUseAnotherScreen.ThemesEnabled = false;
            this.radUseAnotherScreen.GroupCheckChanged += new System.EventHandler(this.radUseAnotherScreen_GroupCheckChanged);
            // 
            // radUseDetailsView
            // 
            this.radUseDetailsView.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.radUseDetailsView.Checked = true;
            this.radUseDetailsView.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.radUseDetailsView.GradientStart = System.Drawing.SystemColors.Control;
            this.radUseDetailsView.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.radUseDetailsView.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.radUseDetailsView.Location = new System.Drawing.Point(44, 49);
            this.radUseDetailsView.Name = "radUseDetailsView";
            this.radUseDetailsView.ShadowColor = System.Drawing.Color.Black;
            this.radUseDetailsView.ShadowOffset = new System.Drawing.Point(2, 2);
            this.radUseDetailsView.Size = new System.Drawing.Size(238, 21);
            this.radUseDetailsView.Style = (Syncfusion.Windows.Forms.Tools.RadioButtonAdvStyle)1;
            this.radUseDetailsView.TabIndex = 1;
            this.radUseDetailsView.Text = "Use a Details View on the same screen";
            this.radUseDetailsView.ThemesEnabled = false;
            // 
            // seperator2
            // 
            this.seperator2.Location = new System.Drawing.Point(7, 12);
            this.seperator2.MinimumSize = new System.Drawing.Size(10, 3);
            this.seperator2.Name = "seperator2";
            this.seperator2.Size = new System.Drawing.Size(685, 3);
            this.seperator2.TabIndex = 0;
            // 
            // chkAllowAddNew
            // 
            this.chkAllowAddNew.BackColor = System.Drawing.Color.Transparent;
            this.chkAllowAddNew.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.chkAllowAddNew.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.chkAllowAddNew.GradientStart = System.Drawing.SystemColors.Control;
            this.chkAllowAddNew.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.chkAllowAddNew.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.chkAllowAddNew.Location = new System.Drawing.Point(21, 47);
            this.chkAllowAddNew.Name = "chkAllowAddNew";
            this.chkAllowAddNew.ShadowColor = System.Drawing.Color.Black;
            this.chkAllowAddNew.ShadowOffset = new System.Drawing.Point(2, 2);
            this.chkAllowAddNew.Size = new System.Drawing.Size(298, 21);
            this.chkAllowAddNew.Style = (Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle)1;
            this.chkAllowAddNew.TabIndex = 0;
            this.chkAllowAddNew.Text = "checkBoxAdv1";
            this.chkAllowAddNew.ThemesEnabled = false;
            this.chkAllowAddNew.CheckStateChanged += new System.EventHandler(this.chkAllowAddNew_CheckStateChanged);
            // 
            // chkDeleteColumn
            // 
            this.chkDeleteColumn.BackColor = System.Drawing.Color.Transparent;
            this.chkDeleteColumn.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.chkDeleteColumn.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.chkDeleteColumn.GradientStart = System.Drawing.SystemColors.Control;
            this.chkDeleteColumn.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.chkDeleteColumn.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.chkDeleteColumn.Location = new System.Drawing.Point(21, 18);
            this.chkDeleteColumn.Name = "chkDeleteColumn";
            this.chkDeleteColumn.ShadowColor = System.Drawing.Color.Black;
            this.chkDeleteColumn.ShadowOffset = new System.Drawing.Point(2, 2);
            this.chkDeleteColumn.Size = new System.Drawing.Size(230, 21);
            this.chkDeleteColumn.Style = (Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle)1;
            this.chkDeleteColumn.TabIndex = 12;
            this.chkDeleteColumn.Text = "Show a Delete column";
            this.chkDeleteColumn.ThemesEnabled = false;
            // 
            // GridActionWizard
            // 
            this.AcceptButton = this.wizardControl1.NextButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.wizardControl1.CancelButton;
            this.ClientSize = new System.Drawing.Size(703, 441);
            this.Controls.Add(this.wizardControl1);
            this.Name = "GridActionWizard";
            this.Text = "List Action Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.wizardContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPage1)).EndInit();
            this.wizardControlPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.afGradientPanel1)).EndInit();
            this.afGradientPanel1.ResumeLayout(false);
            this.afGradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPage2)).EndInit();
            this.wizardControlPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPage3)).EndInit();
            this.wizardControlPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.afGradientPanel2)).EndInit();
            this.afGradientPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlGridItems)).EndInit();
            this.pnlGridItems.ResumeLayout(false);
            this.pnlGridItems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddGridItemScreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radUseSelectColum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddThingScalars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCustomColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLinkGridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPage4)).EndInit();
            this.wizardControlPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.afGradientPanel3)).EndInit();
            this.afGradientPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddNew)).EndInit();
            this.pnlAddNew.ResumeLayout(false);
            this.pnlAddNew.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddNewDiffScreen)).EndInit();
            this.pnlAddNewDiffScreen.ResumeLayout(false);
            this.pnlAddNewDiffScreen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddAddNewDiffScreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radUseAnotherScreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radUseDetailsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowAddNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeleteColumn)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
