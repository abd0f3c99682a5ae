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
        private NumericUpDownExt maxDepthNumbericUpDown;
        private CheckBoxAdv updateExistingImports;
        private AfGradientPanel afGradientPanel3;
        private AfGradientPanel afGradientPanel5;
        private Syncfusion.Windows.Forms.ButtonAdv btnEditDataSources;
        private Solvovo.Foundations.UI.UserControls.DataSourceGrid gridDataSource;
        private AutoLabel lblMessage1;

        public ChooseDatabaseAndTable(bool appspaceExists, List<DataSource> dataSources)
        {
        }

        public event EventHandler EditDataSources;

        public List<string> TableNames {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public string DatabaseName { get { return ""; } }

        public DataSource DataSource { get { return null; } }

        public bool GuessRelations {
            get
            {
                return true;
            }
        }

        public bool CreateNewAppSpace {
            get
            {
                return true;
            }
        }

        public int MaxDepth {
            get
            {
                return 0;
            }
        }

        public bool UpdateExistingImports {
            get { return true; }
        }

        public List<DataSource> DataSources {
            set
            {
            }
        }

        private void gridDataSource_SourceSelected(DataSource dataSource)
        {
        }

        private void wizardControl1_Cancel(object sender, EventArgs e)
        {
        }

        private void form_Load(object sender, EventArgs e)
        {
        }

        private void wizardControl1Screen1_NextClick(object sender, EventArgs e)
        {
        }

        private void wizardControl1Screen3_FinishClick(object sender, EventArgs e)
        {
        }

        private void selectAllTables_Click(object sender, EventArgs e)
        {
        }

        private void createNewAppSpaceCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
        }

        private void maxDepthNumbericUpDown_ValueChanged(object sender, EventArgs e)
        {
        }

        private void ClearMessages()
        {
        }

        private void wizardControlScreen1_ValidatePage(object sender, CancelEventArgs e)
        {
        }

        private void btnEditDataSources_Click(object sender, EventArgs e)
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
