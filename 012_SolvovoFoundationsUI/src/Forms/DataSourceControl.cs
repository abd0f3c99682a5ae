using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Solvovo.Foundations.UI.Constants;
using Solvovo.Foundations.Utilities;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.UI.Forms
{
    public class DataSourceControl : AfForm
    {
        private GridRangeStyle _nameColumnStyle;
        private GridRangeStyle _typeColumnStyle;
        private List<FoundationBlocks.DataSource> _dataSourcesCopy;
        private List<FoundationBlocks.DataSource> _initialDataSources;
        private int _listIndex;

        private static readonly string LookForServers;
        private static readonly string GetDatabases;
        private static readonly string None;

        private System.ComponentModel.IContainer components;
        private AfGradientPanel afGradientPanel1;
        private AutoLabel autoLabel3;
        private AutoLabel autoLabel4;
        private AutoLabel autoLabel2;
        private AfTextBox txtPassword;
        private AfTextBox txtUserId;
        private AutoLabel autoLabel1;
        private ComboBoxAdv ddServer;
        private CheckBoxAdv chkNTLM;
        private ComboBoxAdv ddDatabase;
        private AutoLabel autoLabel6;
        private AfTextBox txtDatabasePath;
        private Syncfusion.Windows.Forms.ButtonAdv btnOk;
        private Syncfusion.Windows.Forms.ButtonAdv btnCancel;
        private Syncfusion.Windows.Forms.ButtonAdv btnAdd;
        private AutoLabel autoLabel5;
        private CheckBoxAdv chkCreateNew;
        private GridControl gridControl1;
        private Syncfusion.Windows.Forms.ButtonAdv btnAddCancel;
        private AutoLabel lblMessage;
        private AutoLabel autoLabel7;
        private AfTextBox txtOptions;
        private GradientPanel gradientPanel1;
        private AutoLabel autoLabel8;
        private AfTextBox txtConnectionString;
        private Panel panel1;
        private CheckBoxAdv chkUseConnectionString;
        private Syncfusion.Windows.Forms.ButtonAdv btnBrowse;

        private Syncfusion.Windows.Forms.FolderBrowser folderBrowser1;

        public DataSourceControl(List<FoundationBlocks.DataSource> dataSources)
        {
        }

        static DataSourceControl()
        {
            LookForServers = DecodeString("PABMAG8AbwBrACAAZgBvAHIAIABTAGUAcgB2AGUAcgBzAC4ALgAuAD4A");
            GetDatabases = DecodeString("PABHAGUAdAAgAEQAYQB0AGEAYgBhAHMAZQBzAC4ALgAuAD4A");
            None = DecodeString("PABOAE8ATgBFAD4A");
        }

        private static string DecodeString(string value)
        {
            byte[] bytes = Convert.FromBase64String(value);
            return System.Text.Encoding.Unicode.GetString(bytes, 0, bytes.Length);
        }

        public List<FoundationBlocks.DataSource> DataSources
        {
            get { return null; }
        }

        private void SetGridControlBehavior()
        {
        }

        private void SetStyles()
        {
        }

        private void WireEvents()
        {
        }

        private void ResetServerList()
        {
        }

        private void UpdateServerDropDown(List<string> serverList)
        {
        }

        private void LoadServerList()
        {

        }

        private void DataSourceControl_Closing(object sender, CancelEventArgs e)
        {
        }

        private void UnhookDataInterrogatorEvents()
        {
        }

        private static void DataInterrogator_Exception_Caught_Info(Exception exception)
        {
        }

        private void ResetDatabaseList()
        {
        }

        private void LoadDatabaseList()
        {
        }

        private void UpdateDatabaseDropdown(List<string> databaseList)
        {
        }

        private void LoadDataSources(List<FoundationBlocks.DataSource> dataSources)
        {
        }

        private void LoadDataSource(FoundationBlocks.DataSource dataSource)
        {
        }

        private FoundationBlocks.DataSource GetDataSource()
        {
            return null;
        }

        private string GetDatabaseName()
        {
            return "";
        }

        private string GetServerName()
        {
            return "";
        }

        private void ResetDataSource()
        {
        }

        private void DataChanged()
        {
        }

        private bool HasViableConnectionString()
        {
            return true;
        }

        private bool HasValidLoginInfo()
        {
            return true;
        }

        private void chkUseConnectionString_CheckStateChanged(object sender, EventArgs e)
        {
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
        }

        private void ddDatabase_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        private void ddServer_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
        }


        private void gridControl1_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
        }

        private void chkNTLM_CheckStateChanged(object sender, EventArgs e)
        {
        }

        private void chkCreateNew_CheckStateChanged(object sender, EventArgs e)
        {
        }

        private void gridControl1_SelectionChanging(object sender, GridSelectionChangingEventArgs e)
        {
        }

        private void gridControl1_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
        }

        private void btnAddCancel_Click(object sender, EventArgs e)
        {
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
        }

        private void form_Load(object sender, EventArgs e)
        {
        }

        private void ServerList_Finished(object obj, EventArgs e)
        {
        }

        private void DatabaseList_Finished(object obj, EventArgs e)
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
