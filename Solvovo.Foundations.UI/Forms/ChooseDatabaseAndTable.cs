/*
 * Two-page import wizard. The first page picks a data source from a grid and sets whether a new
 * application is made and whether earlier imports are updated. The second page lists that source's
 * tables to check, and sets whether relations are guessed and how deep Thing views show relations.
 * Leaving the first page reads the table list through DataInterrogator, and the page cannot be
 * left without a source or when the read fails. Finish closes with OK, the caller reads the
 * choices from the properties, and editing the sources is left to the EditDataSources handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.UI.Constants;
using Solvovo.Foundations.UI.UserControls;
using Solvovo.Foundations.Utilities;
using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.UI.Forms
{
    public class ChooseDatabaseAndTable : AfForm
    {
        /// <summary>
        /// The last table list read, or null after a failed read; page validation treats null as a
        /// reason to stay on the first page.
        /// </summary>
        private List<string> _tableNames;
        private IContainer components;
        private WizardControl wizardControl1;
        private PictureBox pictureBox1;
        private GradientPanel gradientPanel1;
        private Label label1;
        private Label label2;
        private WizardContainer wizardContainer1;
        private WizardControlPage wizardControlScreen1;
        private WizardControlPage wizardControlScreen3;
        private CheckedListBox tableCheckList;
        private CheckBoxAdv guessRelations;
        private Syncfusion.Windows.Forms.ButtonAdv selectAllTables;
        private CheckBoxAdv createNewAppSpaceCheckBox;
        private AutoLabel maxDepthLabel;
        private NumericUpDownExt maxDepthNumericUpDown;
        private CheckBoxAdv updateExistingImports;
        private AfGradientPanel afGradientPanel3;
        private AfGradientPanel afGradientPanel5;
        private Syncfusion.Windows.Forms.ButtonAdv btnEditDataSources;
        private Solvovo.Foundations.UI.UserControls.DataSourceGrid gridDataSource;
        private AutoLabel lblMessage1;
        /// <summary>
        /// The data source chosen in the grid, or null when none is offered.
        /// </summary>
        private DataSource _dataSource;

        /// <summary>
        /// Without an open application the import makes a new one (the choice is fixed); with one,
        /// the Things join it unless the user asks for a new application.
        /// </summary>
        public ChooseDatabaseAndTable(bool appspaceExists, List<DataSource> dataSources)
        {
            InitializeComponent();
            // Without an open application a new one is forced: the box is checked and disabled.
            createNewAppSpaceCheckBox.Checked = !appspaceExists;
            createNewAppSpaceCheckBox.Enabled = appspaceExists;
            // Run once so that updateExistingImports starts enabled only when no new application
            // is chosen.
            createNewAppSpaceCheckBox_CheckStateChanged(this, EventArgs.Empty);
            // Gives the depth label its text for the starting value of 2, before any change.
            maxDepthNumericUpDown_ValueChanged(this, EventArgs.Empty);
            // Set after the controls exist; the first source becomes the default choice.
            DataSources = dataSources;
        }

        /// <summary>
        /// Raised by the Edit button; the handler edits the data sources and sets DataSources again.
        /// </summary>
        public event EventHandler EditDataSources;

        /// <summary>
        /// Get: the checked tables. Set: the tables offered (none checked).
        /// </summary>
        public List<string> TableNames {
            get
            {
                List<string> checkedTables = new List<string>();
                // Items were added as strings, so the cast holds; a new list is built on each get.
                foreach (object item in tableCheckList.CheckedItems)
                    checkedTables.Add((string)item);
                return checkedTables;
            }
            set
            {
                _tableNames = value;
                // Replacing the offer clears every check, so going back and forward again starts
                // with no table checked.
                tableCheckList.Items.Clear();
                if (value != null)
                    foreach (string tableName in value)
                        tableCheckList.Items.Add(tableName);
            }
        }

        /// <summary>
        /// Empty when no source is chosen; otherwise the name DataInterrogator gives for the
        /// source.
        /// </summary>
        public string DatabaseName { get { return _dataSource == null ? "" : DataInterrogator.DataInterrogator.GetDatabaseName(_dataSource); } }

        public DataSource DataSource { get { return _dataSource; } }

        public bool GuessRelations {
            get
            {
                return guessRelations.Checked;
            }
        }

        public bool CreateNewAppSpace {
            get
            {
                return createNewAppSpaceCheckBox.Checked;
            }
        }

        public int MaxDepth {
            get
            {
                return (int)maxDepthNumericUpDown.Value;
            }
        }

        public bool UpdateExistingImports {
            // False whenever the box is disabled, that is, while a new application is chosen,
            // whatever the check shows.
            get { return updateExistingImports.Enabled && updateExistingImports.Checked; }
        }

        /// <summary>
        /// The data sources offered; the first is chosen.
        /// </summary>
        public List<DataSource> DataSources {
            set
            {
                // Cleared first so that a null or empty list leaves no stale choice.
                _dataSource = null;
                gridDataSource.DataSources = value;
                if (value != null && value.Count > 0)
                {
                    // Selected in the grid as well, so the grid and _dataSource agree.
                    gridDataSource.SelectedDataSource = value[0];
                    _dataSource = value[0];
                }
            }
        }

        private void gridDataSource_SourceSelected(DataSource dataSource)
        {
            _dataSource = dataSource;
            // A new source makes any old error text on the first page obsolete.
            ClearMessages();
        }

        private void wizardControl1_Cancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void form_Load(object sender, EventArgs e)
        {
            // Opens on the data source page with an empty message line.
            wizardControl1.SelectedWizardPage = wizardControlScreen1;
            ClearMessages();
        }

        /// <summary>
        /// Reads the tables of the chosen data source; a failure is shown on the page and leaves
        /// TableNames empty (the field null).
        /// </summary>
        private void wizardControl1Screen1_NextClick(object sender, EventArgs e)
        {
            // Reading the tables can take a while, so the wait cursor shows until it ends,
            // including after a failure.
            Cursor = Cursors.WaitCursor;
            try
            {
                TableNames = DataInterrogator.DataInterrogator.ListTables(_dataSource);
            }
            catch (Exception ex)
            {
                // Null marks the failure for page validation.
                TableNames = null;
                lblMessage1.Text = Messages.ErrorAccessingDatabase + ": " + ex.Message;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void wizardControl1Screen3_FinishClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void selectAllTables_Click(object sender, EventArgs e)
        {
            // Checks every table offered.
            for (int i = 0; i < tableCheckList.Items.Count; i++)
                tableCheckList.SetItemChecked(i, true);
        }

        private void createNewAppSpaceCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            // Updating earlier imports applies only to an existing application.
            updateExistingImports.Enabled = !createNewAppSpaceCheckBox.Checked;
        }

        private void maxDepthNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            maxDepthLabel.Text = "Thing views show relations " + maxDepthNumericUpDown.Value + " level(s) deep";
        }

        private void ClearMessages()
        {
            lblMessage1.Text = "";
        }

        /// <summary>
        /// The first page is left only with a data source whose tables could be read.
        /// </summary>
        private void wizardControlScreen1_ValidatePage(object sender, CancelEventArgs e)
        {
            // Stays on the page with a message when no source is chosen.
            if (_dataSource == null)
            {
                lblMessage1.Text = Messages.NoDatabase;
                e.Cancel = true;
                return;
            }
            // The tables are read here, during validation, so a failed read cancels the move to
            // the table page and the error stays visible on the first page.
            wizardControl1Screen1_NextClick(sender, e);
            e.Cancel = _tableNames == null;
        }

        private void btnEditDataSources_Click(object sender, EventArgs e)
        {
            // Copied to a local first, so a handler removed between the test and the call cannot
            // cause a call on null.
            EventHandler handler = EditDataSources;
            if (handler != null)
                handler(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wizardControl1 = new WizardControl();
            this.gradientPanel1 = new GradientPanel();
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.wizardContainer1 = new WizardContainer();
            this.wizardControlScreen1 = new WizardControlPage(this.components);
            this.wizardControlScreen3 = new WizardControlPage(this.components);
            this.afGradientPanel3 = new AfGradientPanel();
            this.afGradientPanel5 = new AfGradientPanel();
            this.gridDataSource = new Solvovo.Foundations.UI.UserControls.DataSourceGrid();
            this.btnEditDataSources = new Syncfusion.Windows.Forms.ButtonAdv();
            this.createNewAppSpaceCheckBox = new CheckBoxAdv();
            this.updateExistingImports = new CheckBoxAdv();
            this.lblMessage1 = new AutoLabel();
            this.tableCheckList = new CheckedListBox();
            this.selectAllTables = new Syncfusion.Windows.Forms.ButtonAdv();
            this.guessRelations = new CheckBoxAdv();
            this.maxDepthNumericUpDown = new NumericUpDownExt();
            this.maxDepthLabel = new AutoLabel();
            this.wizardControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1: the banner with the page's title and description
            // 
            this.gradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            this.gradientPanel1.BorderStyle = BorderStyle.None;
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.label2);
            this.gradientPanel1.Dock = DockStyle.Top;
            this.gradientPanel1.Size = new System.Drawing.Size(520, 60);
            this.pictureBox1.Location = new System.Drawing.Point(468, 8);
            this.pictureBox1.Size = new System.Drawing.Size(44, 44);
            this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Size = new System.Drawing.Size(440, 18);
            this.label2.Location = new System.Drawing.Point(24, 30);
            this.label2.Size = new System.Drawing.Size(430, 26);
            // 
            // wizardContainer1
            // 
            this.wizardContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.wizardContainer1.Controls.Add(this.wizardControlScreen1);
            this.wizardContainer1.Controls.Add(this.wizardControlScreen3);
            this.wizardContainer1.Location = new System.Drawing.Point(0, 60);
            this.wizardContainer1.Size = new System.Drawing.Size(520, 300);
            // 
            // wizardControlScreen1: the data source
            // 
            this.wizardControlScreen1.BackVisible = false;
            this.wizardControlScreen1.Controls.Add(this.afGradientPanel3);
            this.wizardControlScreen1.Description = "Choose the data source to import Things from.";
            this.wizardControlScreen1.FinishVisible = false;
            this.wizardControlScreen1.HelpVisible = false;
            this.wizardControlScreen1.NextPage = this.wizardControlScreen3;
            this.wizardControlScreen1.Size = new System.Drawing.Size(520, 300);
            this.wizardControlScreen1.Title = "Data Source";
            this.wizardControlScreen1.ValidatePage += new CancelEventHandler(this.wizardControlScreen1_ValidatePage);
            this.afGradientPanel3.Controls.Add(this.gridDataSource);
            this.afGradientPanel3.Controls.Add(this.btnEditDataSources);
            this.afGradientPanel3.Controls.Add(this.createNewAppSpaceCheckBox);
            this.afGradientPanel3.Controls.Add(this.updateExistingImports);
            this.afGradientPanel3.Controls.Add(this.lblMessage1);
            this.afGradientPanel3.Dock = DockStyle.Fill;
            this.gridDataSource.Location = new System.Drawing.Point(12, 12);
            this.gridDataSource.Size = new System.Drawing.Size(400, 170);
            this.gridDataSource.SourceSelected += new Solvovo.Foundations.UI.UserControls.DataSourceSelectedHandler(this.gridDataSource_SourceSelected);
            this.btnEditDataSources.Location = new System.Drawing.Point(420, 12);
            this.btnEditDataSources.Size = new System.Drawing.Size(88, 23);
            this.btnEditDataSources.Text = "&Edit...";
            this.btnEditDataSources.Click += new EventHandler(this.btnEditDataSources_Click);
            this.createNewAppSpaceCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.createNewAppSpaceCheckBox.Location = new System.Drawing.Point(12, 192);
            this.createNewAppSpaceCheckBox.Size = new System.Drawing.Size(400, 20);
            this.createNewAppSpaceCheckBox.Text = "Create a new application";
            this.createNewAppSpaceCheckBox.CheckStateChanged += new EventHandler(this.createNewAppSpaceCheckBox_CheckStateChanged);
            this.updateExistingImports.Checked = true;
            this.updateExistingImports.BackColor = System.Drawing.Color.Transparent;
            this.updateExistingImports.Location = new System.Drawing.Point(12, 216);
            this.updateExistingImports.Size = new System.Drawing.Size(400, 20);
            this.updateExistingImports.Text = "Update Things imported before";
            this.lblMessage1.AutoSize = false;
            this.lblMessage1.ForeColor = System.Drawing.Color.Firebrick;
            this.lblMessage1.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage1.Location = new System.Drawing.Point(12, 244);
            this.lblMessage1.Size = new System.Drawing.Size(496, 44);
            // 
            // wizardControlScreen3: the tables
            // 
            this.wizardControlScreen3.Controls.Add(this.afGradientPanel5);
            this.wizardControlScreen3.Description = "Choose the tables to make Things of.";
            this.wizardControlScreen3.HelpVisible = false;
            this.wizardControlScreen3.NextVisible = false;
            this.wizardControlScreen3.PreviousPage = this.wizardControlScreen1;
            this.wizardControlScreen3.Size = new System.Drawing.Size(520, 300);
            this.wizardControlScreen3.Title = "Tables";
            this.afGradientPanel5.Controls.Add(this.tableCheckList);
            this.afGradientPanel5.Controls.Add(this.selectAllTables);
            this.afGradientPanel5.Controls.Add(this.guessRelations);
            this.afGradientPanel5.Controls.Add(this.maxDepthNumericUpDown);
            this.afGradientPanel5.Controls.Add(this.maxDepthLabel);
            this.afGradientPanel5.Dock = DockStyle.Fill;
            this.tableCheckList.CheckOnClick = true;
            this.tableCheckList.Location = new System.Drawing.Point(12, 12);
            this.tableCheckList.Size = new System.Drawing.Size(400, 200);
            this.selectAllTables.Location = new System.Drawing.Point(420, 12);
            this.selectAllTables.Size = new System.Drawing.Size(88, 23);
            this.selectAllTables.Text = "Select &All";
            this.selectAllTables.Click += new EventHandler(this.selectAllTables_Click);
            this.guessRelations.Checked = true;
            this.guessRelations.BackColor = System.Drawing.Color.Transparent;
            this.guessRelations.Location = new System.Drawing.Point(12, 220);
            this.guessRelations.Size = new System.Drawing.Size(400, 20);
            this.guessRelations.Text = "Guess the structure (relations from keys and join tables)";
            this.maxDepthNumericUpDown.Location = new System.Drawing.Point(12, 248);
            this.maxDepthNumericUpDown.Minimum = 1;
            this.maxDepthNumericUpDown.Maximum = 10;
            this.maxDepthNumericUpDown.Value = 2;
            this.maxDepthNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.maxDepthNumericUpDown.ValueChanged += new EventHandler(this.maxDepthNumericUpDown_ValueChanged);
            this.maxDepthLabel.BackColor = System.Drawing.Color.Transparent;
            this.maxDepthLabel.Location = new System.Drawing.Point(70, 250);
            // 
            // wizardControl1
            // 
            this.wizardControl1.Banner = this.pictureBox1;
            this.wizardControl1.BannerPanel = this.gradientPanel1;
            this.wizardControl1.CancelButton.Click += new EventHandler(this.wizardControl1_Cancel);
            this.wizardControl1.Controls.Add(this.wizardContainer1);
            this.wizardControl1.Controls.Add(this.gradientPanel1);
            this.wizardControl1.Description = this.label2;
            this.wizardControl1.Dock = DockStyle.Fill;
            this.wizardControl1.FinishButton.Click += new EventHandler(this.wizardControl1Screen3_FinishClick);
            this.wizardControl1.Title = this.label1;
            this.wizardControl1.WizardPageContainer = this.wizardContainer1;
            this.wizardControl1.WizardPages = new WizardControlPage[] { this.wizardControlScreen1, this.wizardControlScreen3 };
            // 
            // ChooseDatabaseAndTable
            // 
            this.ClientSize = new System.Drawing.Size(520, 400);
            this.Controls.Add(this.wizardControl1);
            this.MinimumSize = new System.Drawing.Size(480, 360);
            this.Text = "Import Things";
            this.Load += new EventHandler(this.form_Load);
            this.wizardControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
