/*
 * Dialog for editing a list of database connection entries. It works on copies: the grid on the
 * left lists one row per copy, and the detail panel on the right shows the chosen entry. Every
 * change in the details is written straight back into that copy through DataChanged, except while
 * _loading marks that the details are being filled in code. The server and database drop-downs
 * start with a command entry that, when chosen, starts a search on a thread-pool thread through
 * DataInterrogator, whose static events report back to handlers that move to the UI thread. OK
 * validates the chosen entry and makes the copies the result; any other ending keeps the list
 * given.
 */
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
        /// <summary>
        /// Cell styles applied to every grid row, so entries show as static text that is not edited
        /// in place.
        /// </summary>
        private GridRangeStyle _nameColumnStyle;
        private GridRangeStyle _typeColumnStyle;
        /// <summary>
        /// The edited copies; each entry is replaced whenever the details change.
        /// </summary>
        private List<FoundationBlocks.DataSource> _dataSourcesCopy;
        /// <summary>
        /// The list passed in, returned unchanged unless the dialog ends with OK.
        /// </summary>
        private List<FoundationBlocks.DataSource> _initialDataSources;
        /// <summary>
        /// Index of the chosen entry in the copy list, or -1 for none; grid row i + 1 shows entry i
        /// because row 0 is the header.
        /// </summary>
        private int _listIndex;

        /// <summary>
        /// Texts of the command entries at the top of the drop-downs, set by the static
        /// constructor; comparing with them tells a command from a typed name.
        /// </summary>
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
        // set while the detail controls are filled from an entry, so their events change nothing
        private bool _loading;

        /// <summary>
        /// Edits copies of the given data sources; DataSources gives the edited list after OK.
        /// </summary>
        public DataSourceControl(List<FoundationBlocks.DataSource> dataSources)
        {
            InitializeComponent();
            // A null list is treated as empty. Each entry is copied into a new object, so edits do
            // not touch the caller's objects unless the caller takes the result.
            _initialDataSources = dataSources ?? new List<FoundationBlocks.DataSource>();
            _dataSourcesCopy = _initialDataSources.ConvertAll<FoundationBlocks.DataSource>(Copy);
            _listIndex = -1;
            SetGridControlBehavior();
            SetStyles();
            WireEvents();
            LoadDataSources(_dataSourcesCopy);
            // Both lists start with only their command entries.
            ResetServerList();
            ResetDatabaseList();
        }

        private static FoundationBlocks.DataSource Copy(FoundationBlocks.DataSource dataSource)
        {
            // Copies the eight values the dialog reads and writes, so the copy can be edited on
            // its own.
            FoundationBlocks.DataSource copy = new FoundationBlocks.DataSource();
            copy.Server = dataSource.Server;
            copy.Database = dataSource.Database;
            copy.WindowsAuth = dataSource.WindowsAuth;
            copy.UserId = dataSource.UserId;
            copy.Password = dataSource.Password;
            copy.CreateNew = dataSource.CreateNew;
            copy.DatabaseFilePath = dataSource.DatabaseFilePath;
            copy.ConnectionString = dataSource.ConnectionString;
            return copy;
        }

        static DataSourceControl()
        {
            // Set once when the type is first used, before any instance needs them.
            LookForServers = DecodeString("PABMAG8AbwBrACAAZgBvAHIAIABTAGUAcgB2AGUAcgBzAC4ALgAuAD4A");
            GetDatabases = DecodeString("PABHAGUAdAAgAEQAYQB0AGEAYgBhAHMAZQBzAC4ALgAuAD4A");
            None = DecodeString("PABOAE8ATgBFAD4A");
        }

        private static string DecodeString(string value)
        {
            // The Base64 text holds UTF-16 little-endian bytes, which are turned back into a
            // string.
            byte[] bytes = Convert.FromBase64String(value);
            return System.Text.Encoding.Unicode.GetString(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// After OK the edited list; otherwise the list given.
        /// </summary>
        public List<FoundationBlocks.DataSource> DataSources
        {
            // Any result other than OK, including closing the window, returns the list given.
            get { return DialogResult == DialogResult.OK ? _dataSourcesCopy : _initialDataSources; }
        }

        /// <summary>
        /// One read-only row per data source (name and login kind); a click chooses the entry.
        /// </summary>
        private void SetGridControlBehavior()
        {
            // Column 0 is the row header, which marks the chosen entry with ">"; columns 1 and 2
            // hold the name and the login kind.
            gridControl1.ColCount = 2;
            gridControl1.Cols[1].HeaderText = "Data Source";
            gridControl1.Cols[2].HeaderText = "Login";
            gridControl1.ColWidths[0] = 20;
            gridControl1.ColWidths[1] = 140;
            gridControl1.ColWidths[2] = 70;
        }

        private void SetStyles()
        {
            _nameColumnStyle = new GridRangeStyle();
            _nameColumnStyle.CellType = "StaticText";
            _typeColumnStyle = new GridRangeStyle();
            _typeColumnStyle.CellType = "StaticText";
            _typeColumnStyle.TextAlign = GridHorizontalAlignment.Center;
        }

        private void WireEvents()
        {
            // SelectionChanging saves the details into the entry being left before
            // SelectionChanged loads the new one.
            gridControl1.SelectionChanging += new GridSelectionChangingEventHandler(gridControl1_SelectionChanging);
            gridControl1.SelectionChanged += new GridSelectionChangedEventHandler(gridControl1_SelectionChanged);
            gridControl1.KeyUp += new KeyEventHandler(gridControl1_KeyUp);
            ddServer.SelectedValueChanged += new EventHandler(ddServer_SelectedValueChanged);
            ddDatabase.SelectedValueChanged += new EventHandler(ddDatabase_SelectedValueChanged);
            // Every text control writes back on each change, including the drop-downs when text is
            // typed into them.
            foreach (Control control in new Control[] { ddServer, ddDatabase, txtUserId, txtPassword, txtDatabasePath, txtConnectionString })
                control.TextChanged += new EventHandler(txt_TextChanged);
            chkNTLM.CheckStateChanged += new EventHandler(chkNTLM_CheckStateChanged);
            chkCreateNew.CheckStateChanged += new EventHandler(chkCreateNew_CheckStateChanged);
            chkUseConnectionString.CheckStateChanged += new EventHandler(chkUseConnectionString_CheckStateChanged);
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnAddCancel.Click += new EventHandler(btnAddCancel_Click);
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            Load += new EventHandler(form_Load);
            Closing += new CancelEventHandler(DataSourceControl_Closing);
            // DataInterrogator's events are static, so the form must unsubscribe when it closes
            // and when it is disposed; otherwise a closed form would keep receiving results and
            // stay referenced.
            DataInterrogator.DataInterrogator.ListServers_Finished += ServerList_Finished;
            DataInterrogator.DataInterrogator.ListDatabases_Finished += DatabaseList_Finished;
            DataInterrogator.DataInterrogator.Exception_Caught_Info += DataInterrogator_Exception_Caught_Info;
        }

        private void ResetServerList()
        {
            UpdateServerDropDown(new List<string>());
        }

        /// <summary>
        /// The servers found, after the entry that looks for them; the typed server stays.
        /// </summary>
        private void UpdateServerDropDown(List<string> serverList)
        {
            // The server text is read before the items are cleared and put back afterwards, so
            // refreshing the list keeps what the user typed.
            string server = GetServerName();
            ddServer.Items.Clear();
            // The command entry always stays first.
            ddServer.Items.Add(LookForServers);
            foreach (string name in serverList)
                ddServer.Items.Add(name);
            ddServer.Text = server;
        }

        private void LoadServerList()
        {
            lblMessage.Text = "Looking for servers...";
            // ListServers runs on a thread-pool thread, and its result arrives through
            // ServerList_Finished.
            System.Threading.ThreadPool.QueueUserWorkItem(DataInterrogator.DataInterrogator.ListServers);
        }

        private void DataSourceControl_Closing(object sender, CancelEventArgs e)
        {
            UnhookDataInterrogatorEvents();
        }

        private void UnhookDataInterrogatorEvents()
        {
            DataInterrogator.DataInterrogator.ListServers_Finished -= ServerList_Finished;
            DataInterrogator.DataInterrogator.ListDatabases_Finished -= DatabaseList_Finished;
            DataInterrogator.DataInterrogator.Exception_Caught_Info -= DataInterrogator_Exception_Caught_Info;
        }

        /// <summary>
        /// Raised on the worker thread: the open dialog shows the error in its message line.
        /// </summary>
        private static void DataInterrogator_Exception_Caught_Info(Exception exception)
        {
            // The handler is static and has no form of its own, so it finds the first open
            // DataSourceControl that has a window handle and posts the text to it with
            // BeginInvoke, because the event comes from a worker thread.
            foreach (Form form in Application.OpenForms)
            {
                DataSourceControl control = form as DataSourceControl;
                if (control != null && control.IsHandleCreated)
                {
                    control.BeginInvoke((MethodInvoker)delegate { control.lblMessage.Text = Messages.ErrorAccessingDatabase + ": " + exception.Message; });
                    return;
                }
            }
        }

        private void ResetDatabaseList()
        {
            // Null gives only the command entry, without the None entry that an empty result adds.
            UpdateDatabaseDropdown(null);
        }

        /// <summary>
        /// Reads the databases of the server (and login) of the detail controls on a worker thread.
        /// </summary>
        private void LoadDatabaseList()
        {
            FoundationBlocks.DataSource dataSource = GetDataSource();
            // The database name is blanked before the connection string for the listing is built.
            dataSource.Database = null;
            // A server or a connection string is needed before anything can be listed; without
            // either, the user gets a prompt and no search starts.
            if (string.IsNullOrEmpty(dataSource.Server) && string.IsNullOrEmpty(dataSource.ConnectionString))
            {
                lblMessage.Text = Messages.EnterConnectionStringOrChooseDatabase;
                return;
            }
            lblMessage.Text = "Reading the databases...";
            // The connection string goes to the worker as its state object, and the list comes
            // back through DatabaseList_Finished.
            System.Threading.ThreadPool.QueueUserWorkItem(DataInterrogator.DataInterrogator.ListDatabasesAsync, DataInterrogator.DataInterrogator.GetConnectionString(dataSource));
        }

        /// <summary>
        /// The entry that reads the databases, then those read (None when the server has none);
        /// the typed database stays.
        /// </summary>
        private void UpdateDatabaseDropdown(List<string> databaseList)
        {
            string database = GetDatabaseName();
            // _loading is saved and restored rather than just cleared, because this can run inside
            // LoadDataSource's loading phase. Setting the items and text here must neither write
            // back nor start another listing.
            bool loading = _loading;
            _loading = true;
            ddDatabase.Items.Clear();
            ddDatabase.Items.Add(GetDatabases);
            // Examples: null gives only GetDatabases; an empty list gives GetDatabases then None,
            // which shows the server was read but has no databases; [a, b] gives GetDatabases, a,
            // b.
            if (databaseList != null && databaseList.Count == 0)
                ddDatabase.Items.Add(None);
            if (databaseList != null)
                foreach (string name in databaseList)
                    ddDatabase.Items.Add(name);
            ddDatabase.Text = database;
            _loading = loading;
        }

        private void LoadDataSources(List<FoundationBlocks.DataSource> dataSources)
        {
            // The row count follows the copy list, and every row is rewritten, which also moves
            // the ">" marker to the chosen entry.
            gridControl1.RowCount = dataSources.Count;
            for (int i = 0; i < dataSources.Count; i++)
            {
                gridControl1[i + 1, 1] = _nameColumnStyle;
                gridControl1[i + 1, 1].Text = dataSources[i].ToString();
                gridControl1[i + 1, 2] = _typeColumnStyle;
                // Login kind: a connection string wins, then Windows authentication, otherwise a
                // user name and password.
                gridControl1[i + 1, 2].Text = !string.IsNullOrEmpty(dataSources[i].ConnectionString) ? "String" : dataSources[i].WindowsAuth ? "Windows" : "User";
                gridControl1.Rows[i + 1].HeaderText = i == _listIndex ? ">" : "";
            }
            gridControl1.Invalidate();
        }

        /// <summary>
        /// Shows the entry in the detail controls (cleared for none).
        /// </summary>
        private void LoadDataSource(FoundationBlocks.DataSource dataSource)
        {
            // While _loading is set, the events these assignments raise do not write back, so
            // half-filled controls never overwrite the entry.
            _loading = true;
            if (dataSource == null)
                ResetDataSource();
            else
            {
                chkUseConnectionString.Checked = !string.IsNullOrEmpty(dataSource.ConnectionString);
                txtConnectionString.Text = dataSource.ConnectionString ?? "";
                ddServer.Text = dataSource.Server ?? "";
                ddDatabase.Text = dataSource.Database ?? "";
                chkNTLM.Checked = dataSource.WindowsAuth;
                txtUserId.Text = dataSource.UserId ?? "";
                txtPassword.Text = dataSource.Password ?? "";
                chkCreateNew.Checked = dataSource.CreateNew;
                txtDatabasePath.Text = dataSource.DatabaseFilePath ?? "";
            }
            // Cleared before the check handlers run, so their DataChanged calls store the fully
            // loaded entry in normalized form; for example, under Windows authentication the user
            // name and password become null.
            _loading = false;
            // The detail panel is disabled while no entry is chosen.
            afGradientPanel1.Enabled = dataSource != null;
            chkUseConnectionString_CheckStateChanged(this, EventArgs.Empty);
            chkNTLM_CheckStateChanged(this, EventArgs.Empty);
            chkCreateNew_CheckStateChanged(this, EventArgs.Empty);
        }

        private FoundationBlocks.DataSource GetDataSource()
        {
            FoundationBlocks.DataSource dataSource = new FoundationBlocks.DataSource();
            // An empty connection string is stored as null, so it does not count as one.
            dataSource.ConnectionString = chkUseConnectionString.Checked && txtConnectionString.Text.Length > 0 ? txtConnectionString.Text : null;
            dataSource.Server = GetServerName();
            dataSource.Database = GetDatabaseName();
            dataSource.WindowsAuth = chkNTLM.Checked;
            // Under Windows authentication the user name and password are dropped; otherwise they
            // are kept as typed, even when empty.
            dataSource.UserId = chkNTLM.Checked ? null : txtUserId.Text;
            dataSource.Password = chkNTLM.Checked ? null : txtPassword.Text;
            dataSource.CreateNew = chkCreateNew.Checked;
            // The file path is kept only for a database that is to be created.
            dataSource.DatabaseFilePath = chkCreateNew.Checked ? txtDatabasePath.Text : null;
            return dataSource;
        }

        /// <summary>
        /// The chosen or typed database; for a new database without a name, the file name of its path.
        /// </summary>
        private string GetDatabaseName()
        {
            // The command and None entries count as no database. Example: with Create new checked,
            // an empty database box and the path D:\Data\Orders.mdf, the name is Orders.
            string database = ddDatabase.Text == GetDatabases || ddDatabase.Text == None ? "" : ddDatabase.Text.Trim();
            if (database.Length == 0 && chkCreateNew.Checked && txtDatabasePath.Text.Trim().Length > 0)
                database = System.IO.Path.GetFileNameWithoutExtension(txtDatabasePath.Text.Trim());
            return database;
        }

        private string GetServerName()
        {
            // The command entry counts as no server.
            return ddServer.Text == LookForServers ? "" : ddServer.Text.Trim();
        }

        private void ResetDataSource()
        {
            // An empty panel has no connection string, Windows authentication on and no new
            // database.
            chkUseConnectionString.Checked = false;
            txtConnectionString.Text = "";
            ddServer.Text = "";
            ddDatabase.Text = "";
            chkNTLM.Checked = true;
            txtUserId.Text = "";
            txtPassword.Text = "";
            chkCreateNew.Checked = false;
            txtDatabasePath.Text = "";
        }

        /// <summary>
        /// Writes the detail controls back into the chosen entry of the copy and its grid row.
        /// </summary>
        private void DataChanged()
        {
            // Nothing is written while the details are loading or when no valid entry is chosen.
            if (_loading || _listIndex < 0 || _listIndex >= _dataSourcesCopy.Count)
                return;
            _dataSourcesCopy[_listIndex] = GetDataSource();
            // The whole grid is reloaded, so the chosen row shows the new name and login kind at
            // once.
            LoadDataSources(_dataSourcesCopy);
        }

        private bool HasViableConnectionString()
        {
            // With the connection string box checked, only its text matters; otherwise both a
            // server and a database name are needed.
            if (chkUseConnectionString.Checked)
                return txtConnectionString.Text.Trim().Length > 0;
            return GetServerName().Length > 0 && GetDatabaseName().Length > 0;
        }

        private bool HasValidLoginInfo()
        {
            // A checked connection string counts as enough; otherwise Windows authentication or a
            // user name is needed, and the password may be empty.
            return chkUseConnectionString.Checked || chkNTLM.Checked || txtUserId.Text.Trim().Length > 0;
        }

        private void chkUseConnectionString_CheckStateChanged(object sender, EventArgs e)
        {
            txtConnectionString.Enabled = chkUseConnectionString.Checked;
            // The connection string and the server fields exclude each other: when one is enabled,
            // the other is disabled.
            panel1.Enabled = !chkUseConnectionString.Checked;
            DataChanged();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The browser starts at the typed path, and the text changes only when the user
            // confirms.
            folderBrowser1.DirectoryPath = txtDatabasePath.Text;
            if (folderBrowser1.ShowDialog(this) == DialogResult.OK)
                txtDatabasePath.Text = folderBrowser1.DirectoryPath;
        }

        private void ddDatabase_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;
            // Choosing the command entry starts a listing instead of storing text; the box is
            // emptied first so the command text is never saved as a name.
            if (ddDatabase.Text == GetDatabases)
            {
                ddDatabase.Text = "";
                LoadDatabaseList();
            }
            else
                DataChanged();
        }

        private void ddServer_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;
            if (ddServer.Text == LookForServers)
            {
                // Same as for databases: the command entry is cleared and starts a search rather
                // than being stored.
                ddServer.Text = "";
                LoadServerList();
            }
            else
            {
                // A different server makes the listed databases obsolete, so the list goes back to
                // the command entry alone while the typed database name stays.
                ResetDatabaseList();
                DataChanged();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The chosen entry must name a database (or hold a connection string) and a login.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The checks apply only when an entry is chosen; with none chosen, OK closes at once.
            // The first failing check is shown and the dialog stays open.
            if (_listIndex >= 0 && !HasViableConnectionString())
                lblMessage.Text = Messages.EnterConnectionStringOrChooseDatabase;
            else if (_listIndex >= 0 && !HasValidLoginInfo())
                lblMessage.Text = Messages.EnterUserNameOrWindowsAuth;
            else
            {
                // Writes the details back once more before closing, so the last edit is in the
                // copy.
                DataChanged();
                DialogResult = DialogResult.OK;
                Close();
            }
        }


        /// <summary>
        /// Delete removes the chosen entry.
        /// </summary>
        private void gridControl1_KeyUp(object sender, KeyEventArgs e)
        {
            // Acts on key release; other keys, or no chosen entry, do nothing.
            if (e.KeyCode != Keys.Delete || _listIndex < 0 || _listIndex >= _dataSourcesCopy.Count)
                return;
            _dataSourcesCopy.RemoveAt(_listIndex);
            // The grid row is removed too; then the grid is rebuilt from the list, and the details
            // are cleared and disabled.
            gridControl1.Rows.RemoveAt(_listIndex + 1);
            _listIndex = -1;
            LoadDataSources(_dataSourcesCopy);
            LoadDataSource(null);
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            DataChanged();
        }

        private void chkNTLM_CheckStateChanged(object sender, EventArgs e)
        {
            txtUserId.Enabled = !chkNTLM.Checked;
            txtPassword.Enabled = !chkNTLM.Checked;
            DataChanged();
        }

        private void chkCreateNew_CheckStateChanged(object sender, EventArgs e)
        {
            txtDatabasePath.Enabled = chkCreateNew.Checked;
            btnBrowse.Enabled = chkCreateNew.Checked;
            DataChanged();
        }

        private void gridControl1_SelectionChanging(object sender, GridSelectionChangingEventArgs e)
        {
            DataChanged();
        }

        private void gridControl1_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // Grid row 1 is entry 0; a selection on the header row or past the last entry changes
            // nothing.
            int index = gridControl1.CurrentCell.RowIndex - 1;
            if (index < 0 || index >= _dataSourcesCopy.Count)
                return;
            _listIndex = index;
            // The Remove New button is shown only right after Add; choosing an existing entry
            // hides it.
            btnAddCancel.Visible = false;
            // Rebuilt first to move the ">" marker, then the details are filled from the entry.
            LoadDataSources(_dataSourcesCopy);
            LoadDataSource(_dataSourcesCopy[index]);
        }

        /// <summary>
        /// Takes back the entry just added.
        /// </summary>
        private void btnAddCancel_Click(object sender, EventArgs e)
        {
            // Removes only when the chosen entry is the last one, which is where Add puts a new
            // entry; otherwise only the selection resets.
            if (_listIndex == _dataSourcesCopy.Count - 1 && _listIndex >= 0)
            {
                _dataSourcesCopy.RemoveAt(_listIndex);
                gridControl1.Rows.RemoveAt(_listIndex + 1);
            }
            // Afterwards the first entry is chosen, or none when the list is empty.
            _listIndex = _dataSourcesCopy.Count > 0 ? 0 : -1;
            btnAddCancel.Visible = false;
            LoadDataSources(_dataSourcesCopy);
            LoadDataSource(_listIndex >= 0 ? _dataSourcesCopy[_listIndex] : null);
        }

        /// <summary>
        /// Adds an entry for the local server with Windows authentication and chooses it.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            FoundationBlocks.DataSource dataSource = new FoundationBlocks.DataSource();
            // A new entry starts as the local server with Windows authentication and no database;
            // focus then goes to the database box for the next choice.
            dataSource.Server = "localhost";
            dataSource.WindowsAuth = true;
            _dataSourcesCopy.Add(dataSource);
            _listIndex = _dataSourcesCopy.Count - 1;
            btnAddCancel.Visible = true;
            LoadDataSources(_dataSourcesCopy);
            LoadDataSource(dataSource);
            ddDatabase.Focus();
        }

        private void form_Load(object sender, EventArgs e)
        {
            // When the form loads, the first entry is chosen, or none when the list is empty, and
            // the message line starts empty.
            _listIndex = _dataSourcesCopy.Count > 0 ? 0 : -1;
            LoadDataSources(_dataSourcesCopy);
            LoadDataSource(_listIndex >= 0 ? _dataSourcesCopy[0] : null);
            lblMessage.Text = "";
        }

        /// <summary>
        /// Raised on the worker thread with the server list as obj; an empty list means none can
        /// be found here, so the user types the server.
        /// </summary>
        private void ServerList_Finished(object obj, EventArgs e)
        {
            // A search can end after the dialog has been disposed, and its result is then dropped.
            if (IsDisposed)
                return;
            // The event comes from the worker thread, so the handler posts itself to the UI thread
            // and does the work in that second call.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(ServerList_Finished), obj, e);
                return;
            }
            List<string> servers = (List<string>)obj;
            UpdateServerDropDown(servers);
            // An empty list leaves only the command entry and asks the user to type the server.
            lblMessage.Text = servers.Count == 0 ? "No server list is available here; please type the server name." : "";
        }

        private void DatabaseList_Finished(object obj, EventArgs e)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(DatabaseList_Finished), obj, e);
                return;
            }
            UpdateDatabaseDropdown((List<string>)obj);
            lblMessage.Text = "";
            // The drop-down opens only if the database box still has focus.
            ddDatabase.DroppedDown = ddDatabase.Focused;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooked here too because the form can be disposed without being closed;
                // removing a handler that is not attached does nothing.
                UnhookDataInterrogatorEvents();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.autoLabel5 = new AutoLabel();
            this.gridControl1 = new GridControl();
            this.afGradientPanel1 = new AfGradientPanel();
            this.chkUseConnectionString = new CheckBoxAdv();
            this.autoLabel8 = new AutoLabel();
            this.txtConnectionString = new AfTextBox();
            this.panel1 = new Panel();
            this.autoLabel1 = new AutoLabel();
            this.ddServer = new ComboBoxAdv();
            this.autoLabel2 = new AutoLabel();
            this.ddDatabase = new ComboBoxAdv();
            this.chkNTLM = new CheckBoxAdv();
            this.autoLabel3 = new AutoLabel();
            this.txtUserId = new AfTextBox();
            this.autoLabel4 = new AutoLabel();
            this.txtPassword = new AfTextBox();
            this.chkCreateNew = new CheckBoxAdv();
            this.autoLabel6 = new AutoLabel();
            this.txtDatabasePath = new AfTextBox();
            this.btnBrowse = new Syncfusion.Windows.Forms.ButtonAdv();
            this.lblMessage = new AutoLabel();
            this.gradientPanel1 = new GradientPanel();
            this.btnAdd = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnAddCancel = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnOk = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnCancel = new Syncfusion.Windows.Forms.ButtonAdv();
            this.folderBrowser1 = new Syncfusion.Windows.Forms.FolderBrowser(this.components);
            this.SuspendLayout();
            // 
            // the list of data sources
            // 
            this.autoLabel5.Location = new System.Drawing.Point(10, 10);
            this.autoLabel5.Text = "Data sources:";
            this.gridControl1.Location = new System.Drawing.Point(10, 30);
            this.gridControl1.Size = new System.Drawing.Size(250, 290);
            // 
            // afGradientPanel1: the chosen data source
            // 
            this.afGradientPanel1.BorderStyle = BorderStyle.FixedSingle;
            this.afGradientPanel1.Controls.Add(this.chkUseConnectionString);
            this.afGradientPanel1.Controls.Add(this.autoLabel8);
            this.afGradientPanel1.Controls.Add(this.txtConnectionString);
            this.afGradientPanel1.Controls.Add(this.panel1);
            this.afGradientPanel1.Location = new System.Drawing.Point(270, 30);
            this.afGradientPanel1.Size = new System.Drawing.Size(340, 290);
            this.chkUseConnectionString.BackColor = System.Drawing.Color.Transparent;
            this.chkUseConnectionString.Location = new System.Drawing.Point(10, 8);
            this.chkUseConnectionString.Size = new System.Drawing.Size(300, 20);
            this.chkUseConnectionString.Text = "Use a connection string";
            this.autoLabel8.BackColor = System.Drawing.Color.Transparent;
            this.autoLabel8.Location = new System.Drawing.Point(10, 35);
            this.autoLabel8.Text = "String:";
            this.txtConnectionString.Location = new System.Drawing.Point(100, 32);
            this.txtConnectionString.Size = new System.Drawing.Size(225, 20);
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Location = new System.Drawing.Point(0, 62);
            this.panel1.Size = new System.Drawing.Size(338, 220);
            this.panel1.Controls.AddRange(new Control[] { this.autoLabel1, this.ddServer, this.autoLabel2, this.ddDatabase, this.chkNTLM, this.autoLabel3, this.txtUserId,
                this.autoLabel4, this.txtPassword, this.chkCreateNew, this.autoLabel6, this.txtDatabasePath, this.btnBrowse });
            this.autoLabel1.BackColor = System.Drawing.Color.Transparent;
            this.autoLabel1.Location = new System.Drawing.Point(10, 3);
            this.autoLabel1.Text = "Server:";
            this.ddServer.Location = new System.Drawing.Point(100, 0);
            this.ddServer.Size = new System.Drawing.Size(225, 21);
            this.autoLabel2.BackColor = System.Drawing.Color.Transparent;
            this.autoLabel2.Location = new System.Drawing.Point(10, 33);
            this.autoLabel2.Text = "Database:";
            this.ddDatabase.Location = new System.Drawing.Point(100, 30);
            this.ddDatabase.Size = new System.Drawing.Size(225, 21);
            this.chkNTLM.BackColor = System.Drawing.Color.Transparent;
            this.chkNTLM.Location = new System.Drawing.Point(100, 60);
            this.chkNTLM.Size = new System.Drawing.Size(225, 20);
            this.chkNTLM.Text = "Windows authentication";
            this.autoLabel3.BackColor = System.Drawing.Color.Transparent;
            this.autoLabel3.Location = new System.Drawing.Point(10, 93);
            this.autoLabel3.Text = "User Id:";
            this.txtUserId.Location = new System.Drawing.Point(100, 90);
            this.txtUserId.Size = new System.Drawing.Size(225, 20);
            this.autoLabel4.BackColor = System.Drawing.Color.Transparent;
            this.autoLabel4.Location = new System.Drawing.Point(10, 123);
            this.autoLabel4.Text = "Password:";
            this.txtPassword.Location = new System.Drawing.Point(100, 120);
            this.txtPassword.Size = new System.Drawing.Size(225, 20);
            this.txtPassword.UseSystemPasswordChar = true;
            this.chkCreateNew.BackColor = System.Drawing.Color.Transparent;
            this.chkCreateNew.Location = new System.Drawing.Point(100, 150);
            this.chkCreateNew.Size = new System.Drawing.Size(225, 20);
            this.chkCreateNew.Text = "Create a new database";
            this.autoLabel6.BackColor = System.Drawing.Color.Transparent;
            this.autoLabel6.Location = new System.Drawing.Point(10, 183);
            this.autoLabel6.Text = "Location:";
            this.txtDatabasePath.Location = new System.Drawing.Point(100, 180);
            this.txtDatabasePath.Size = new System.Drawing.Size(145, 20);
            this.btnBrowse.Location = new System.Drawing.Point(250, 179);
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.Text = "&Browse...";
            this.lblMessage.AutoSize = false;
            this.lblMessage.ForeColor = System.Drawing.Color.Firebrick;
            this.lblMessage.Location = new System.Drawing.Point(10, 325);
            this.lblMessage.Size = new System.Drawing.Size(600, 30);
            // 
            // gradientPanel1: the buttons
            // 
            this.gradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(234, 242, 251));
            this.gradientPanel1.BorderStyle = BorderStyle.None;
            this.gradientPanel1.Controls.AddRange(new Control[] { this.btnAdd, this.btnAddCancel, this.btnOk, this.btnCancel });
            this.gradientPanel1.Dock = DockStyle.Bottom;
            this.gradientPanel1.Size = new System.Drawing.Size(620, 40);
            this.btnAdd.Location = new System.Drawing.Point(10, 8);
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.Text = "&Add";
            this.btnAddCancel.Location = new System.Drawing.Point(90, 8);
            this.btnAddCancel.Size = new System.Drawing.Size(90, 23);
            this.btnAddCancel.Text = "&Remove New";
            this.btnAddCancel.Visible = false;
            this.btnOk.Location = new System.Drawing.Point(455, 8);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnCancel.Location = new System.Drawing.Point(535, 8);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // DataSourceControl
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(620, 400);
            this.Controls.AddRange(new Control[] { this.autoLabel5, this.gridControl1, this.afGradientPanel1, this.lblMessage, this.gradientPanel1 });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Data Sources";
            this.ResumeLayout(false);
        }
    }
}
