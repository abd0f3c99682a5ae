using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solvovo.Foundations.FoundationBlocks.Security;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.UI.Forms
{
    /// <summary>
    /// Edits the security of the application: the authentication mode, the roles, the users with
    /// their roles, and the roles allowed on each screen. Roles are told apart by name.
    /// </summary>
    public class SecurityContextForm : AfForm
    {
        private System.ComponentModel.IContainer components;
        private AfGradientPanel gradientPanel1;
        private ComboBoxAdv ddAuthMode;
        private GroupBox gbxRoles;
        private ListBox lstRoles;
        private AfTextBox txtRole;
        private Syncfusion.Windows.Forms.ButtonAdv btnAddRole;
        private Syncfusion.Windows.Forms.ButtonAdv btnRemoveRole;
        private GroupBox gbxUsers;
        private ListBox lstUsers;
        private AfTextBox txtUser;
        private Syncfusion.Windows.Forms.ButtonAdv btnAddUser;
        private Syncfusion.Windows.Forms.ButtonAdv btnRemoveUser;
        private CheckedListBox chkUserRoles;
        private GroupBox gbxScreens;
        private ListBox lstScreens;
        private CheckedListBox chkScreenRoles;
        private CheckBoxAdv chkDefault;
        private Syncfusion.Windows.Forms.ButtonAdv btnOk;
        private Syncfusion.Windows.Forms.ButtonAdv btnCancel;

        /// <summary>
        /// Role names, unique and case-sensitive; lstRoles, chkUserRoles and chkScreenRoles hold
        /// the same names.
        /// </summary>
        private readonly List<string> _roles = new List<string>();
        /// <summary>
        /// Keyed by user name; lstUsers lists the same keys, and each value holds only names from
        /// _roles.
        /// </summary>
        private readonly Dictionary<string, List<string>> _userRoles = new Dictionary<string, List<string>>();
        /// <summary>
        /// Keyed by the screen objects passed to the constructor; the roles chosen for each are
        /// edited here in place.
        /// </summary>
        private readonly Dictionary<ScreenDocumentContainer, List<string>> _screenRoles = new Dictionary<ScreenDocumentContainer, List<string>>();
        /// <summary>
        /// One Role per name for the form's life, so roles, users and screens returned later share
        /// the same objects.
        /// </summary>
        private readonly Dictionary<string, Role> _roleObjects = new Dictionary<string, Role>();
        /// <summary>
        /// Set while ShowChecks ticks boxes, so the ItemCheck handlers do not write those changes
        /// back.
        /// </summary>
        private bool _loadingChecks;

        public SecurityContextForm(SecurityContext context, List<ScreenDocumentContainer> screens)
        {
            InitializeComponent();
            // A null context starts with authentication mode None and no roles or users.
            ddAuthMode.SelectedItem = context == null ? SecurityContext.AuthenticationMode.None : context.AuthMode;
            // Roles must be loaded first, because RoleNames drops every name not yet in _roles.
            if (context != null && context.Roles != null)
                foreach (Role role in context.Roles)
                    AddRole(role.Name);
            if (context != null && context.Users != null)
                foreach (User user in context.Users)
                {
                    _userRoles[user.Name] = RoleNames(user.Roles);
                    lstUsers.Items.Add(user.Name);
                }
            // screens must not be null. Each screen starts with its roles filtered to the known
            // ones.
            foreach (ScreenDocumentContainer screen in screens)
            {
                _screenRoles[screen] = RoleNames(screen.Roles);
                lstScreens.Items.Add(screen);
            }
        }

        /// <summary>
        /// True when the user asked to keep the mode, users and roles as the defaults of new
        /// applications (the screens' roles belong to this application only).
        /// </summary>
        public bool SetAsDefault { get { return chkDefault.Checked; } }

        /// <summary>
        /// A new SecurityContext from the dialog; users hold the same Role objects as Roles.
        /// </summary>
        public SecurityContext GetContext()
        {
            // The Role objects of the passed context are not reused; RoleFor builds new ones from
            // the names.
            var roles = _roles.ConvertAll(RoleFor);
            var users = new List<User>();
            // Users come back in list box order, each with roles in the order they were ticked.
            foreach (string userName in lstUsers.Items)
                users.Add(new User(userName, _userRoles[userName].ConvertAll(RoleFor)));
            return new SecurityContext((SecurityContext.AuthenticationMode)ddAuthMode.SelectedItem, users, roles);
        }

        /// <summary>
        /// The roles chosen for each screen, as the same Role objects GetContext gives.
        /// </summary>
        public Dictionary<ScreenDocumentContainer, List<Role>> GetScreenRoles()
        {
            var screenRoles = new Dictionary<ScreenDocumentContainer, List<Role>>();
            foreach (KeyValuePair<ScreenDocumentContainer, List<string>> pair in _screenRoles)
                screenRoles[pair.Key] = pair.Value.ConvertAll(RoleFor);
            return screenRoles;
        }

        private Role RoleFor(string name)
        {
            Role role;
            // A Role is kept even after its name is removed from _roles, so a later re-add gets
            // the same object.
            if (!_roleObjects.TryGetValue(name, out role))
                _roleObjects[name] = role = new Role(name);
            return role;
        }

        /// <summary>
        /// The names of the roles that still exist; an unknown role is dropped.
        /// </summary>
        private List<string> RoleNames(List<Role> roles)
        {
            var names = new List<string>();
            if (roles != null)
                foreach (Role role in roles)
                    if (_roles.Contains(role.Name) && !names.Contains(role.Name))
                        names.Add(role.Name);
            return names;
        }

        private bool AddRole(string name)
        {
            // Names are trimmed and compared case-sensitively, so "Admin" and "admin" are two
            // roles; an empty name or an existing one is refused.
            name = (name ?? string.Empty).Trim();
            if (name.Length == 0 || _roles.Contains(name))
                return false;
            _roles.Add(name);
            lstRoles.Items.Add(name);
            chkUserRoles.Items.Add(name);
            chkScreenRoles.Items.Add(name);
            return true;
        }

        private void btnAddRole_Click(object sender, EventArgs e)
        {
            // The text stays in the box when it is refused, so the user can correct it.
            if (AddRole(txtRole.Text))
                txtRole.Text = string.Empty;
        }

        /// <summary>
        /// A removed role is also taken away from every user and screen.
        /// </summary>
        private void btnRemoveRole_Click(object sender, EventArgs e)
        {
            var name = lstRoles.SelectedItem as string;
            if (name == null)
                return;
            _roles.Remove(name);
            lstRoles.Items.Remove(name);
            chkUserRoles.Items.Remove(name);
            chkScreenRoles.Items.Remove(name);
            // Keeps every user's and screen's list limited to existing roles, which GetContext and
            // GetScreenRoles rely on.
            foreach (List<string> names in _userRoles.Values)
                names.Remove(name);
            foreach (List<string> names in _screenRoles.Values)
                names.Remove(name);
        }

        private void btnAddUser_Click(object sender, EventArgs e)
        {
            string name = txtUser.Text.Trim();
            // Blank and duplicate names are ignored; names are compared case-sensitively.
            if (name.Length == 0 || _userRoles.ContainsKey(name))
                return;
            _userRoles[name] = new List<string>();
            lstUsers.Items.Add(name);
            // Selecting the new user shows its empty role checks and enables the list.
            lstUsers.SelectedItem = name;
            txtUser.Text = string.Empty;
        }

        private void btnRemoveUser_Click(object sender, EventArgs e)
        {
            var name = lstUsers.SelectedItem as string;
            if (name == null)
                return;
            _userRoles.Remove(name);
            lstUsers.Items.Remove(name);
        }

        /// <summary>
        /// Ticks the roles of the selected user or screen in its role list.
        /// </summary>
        private void ShowChecks(CheckedListBox list, List<string> names)
        {
            // SetItemChecked raises ItemCheck, which the flag tells the handlers to ignore.
            _loadingChecks = true;
            for (int i = 0; i < list.Items.Count; i++)
                list.SetItemChecked(i, names != null && names.Contains((string)list.Items[i]));
            // With nothing selected, the list is cleared and disabled.
            list.Enabled = names != null;
            _loadingChecks = false;
        }

        private void lstUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            var name = lstUsers.SelectedItem as string;
            ShowChecks(chkUserRoles, name == null ? null : _userRoles[name]);
        }

        private void lstScreens_SelectedIndexChanged(object sender, EventArgs e)
        {
            var screen = lstScreens.SelectedItem as ScreenDocumentContainer;
            ShowChecks(chkScreenRoles, screen == null ? null : _screenRoles[screen]);
        }

        private static void UpdateNames(List<string> names, ItemCheckEventArgs e, CheckedListBox list)
        {
            // ItemCheck fires before the state changes, so e.NewValue is used. Removing before
            // adding keeps at most one copy of the name.
            var name = (string)list.Items[e.Index];
            names.Remove(name);
            if (e.NewValue == CheckState.Checked)
                names.Add(name);
        }

        private void chkUserRoles_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            var name = lstUsers.SelectedItem as string;
            // Ignored while ShowChecks loads the boxes, and when no user is selected.
            if (!_loadingChecks && name != null)
                UpdateNames(_userRoles[name], e, chkUserRoles);
        }

        private void chkScreenRoles_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            var screen = lstScreens.SelectedItem as ScreenDocumentContainer;
            if (!_loadingChecks && screen != null)
                UpdateNames(_screenRoles[screen], e, chkScreenRoles);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// One column: a list, a name box with Add/Remove below it, and an optional list of role
        /// check boxes for the selected entry.
        /// </summary>
        private void LayOutGroup(GroupBox box, string text, int left, ListBox list, AfTextBox name, Syncfusion.Windows.Forms.ButtonAdv add,
            Syncfusion.Windows.Forms.ButtonAdv remove, CheckedListBox checks)
        {
            box.Text = text;
            box.BackColor = System.Drawing.Color.Transparent;
            box.Location = new System.Drawing.Point(left, 44);
            box.Size = new System.Drawing.Size(200, 330);
            list.Location = new System.Drawing.Point(10, 20);
            // The list is shorter when role check boxes sit below it: 130 instead of 240.
            list.Size = new System.Drawing.Size(180, checks == null ? 240 : 130);
            list.IntegralHeight = false;
            box.Controls.Add(list);
            // For example, a bottom of 150 gives y 156; the name row moves it to 212, leaving
            // check boxes 108 high so they end at 320 in a 330-high box. Without a name row they
            // are 164 high.
            int y = list.Bottom + 6;
            if (name != null)
            {
                name.Location = new System.Drawing.Point(10, y);
                name.Size = new System.Drawing.Size(180, 21);
                add.Text = "Add";
                add.Location = new System.Drawing.Point(10, y + 27);
                add.Size = new System.Drawing.Size(87, 23);
                remove.Text = "Remove";
                remove.Location = new System.Drawing.Point(103, y + 27);
                remove.Size = new System.Drawing.Size(87, 23);
                box.Controls.Add(name);
                box.Controls.Add(add);
                box.Controls.Add(remove);
                y += 56;
            }
            if (checks != null)
            {
                checks.Location = new System.Drawing.Point(10, y);
                checks.Size = new System.Drawing.Size(180, 320 - y);
                checks.CheckOnClick = true;
                checks.IntegralHeight = false;
                // Disabled until a user or screen is selected.
                checks.Enabled = false;
                box.Controls.Add(checks);
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            gradientPanel1 = new AfGradientPanel();
            ddAuthMode = new ComboBoxAdv();
            gbxRoles = new GroupBox(); gbxUsers = new GroupBox(); gbxScreens = new GroupBox();
            lstRoles = new ListBox(); lstUsers = new ListBox(); lstScreens = new ListBox();
            txtRole = new AfTextBox(); txtUser = new AfTextBox();
            btnAddRole = new Syncfusion.Windows.Forms.ButtonAdv(); btnRemoveRole = new Syncfusion.Windows.Forms.ButtonAdv();
            btnAddUser = new Syncfusion.Windows.Forms.ButtonAdv(); btnRemoveUser = new Syncfusion.Windows.Forms.ButtonAdv();
            chkUserRoles = new CheckedListBox(); chkScreenRoles = new CheckedListBox();
            chkDefault = new CheckBoxAdv();
            btnOk = new Syncfusion.Windows.Forms.ButtonAdv(); btnCancel = new Syncfusion.Windows.Forms.ButtonAdv();
            gradientPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // ddAuthMode
            // 
            var lblAuthMode = new AutoLabel { Text = "Authentication mode:", Location = new System.Drawing.Point(10, 15), BackColor = System.Drawing.Color.Transparent };
            ddAuthMode.DropDownStyle = ComboBoxStyle.DropDownList;
            ddAuthMode.Location = new System.Drawing.Point(140, 12);
            ddAuthMode.Size = new System.Drawing.Size(160, 21);
            foreach (SecurityContext.AuthenticationMode mode in Enum.GetValues(typeof(SecurityContext.AuthenticationMode)))
                ddAuthMode.Items.Add(mode);
            // 
            // gbxRoles, gbxUsers, gbxScreens
            // 
            LayOutGroup(gbxRoles, "Roles", 10, lstRoles, txtRole, btnAddRole, btnRemoveRole, null);
            LayOutGroup(gbxUsers, "Users and their roles", 220, lstUsers, txtUser, btnAddUser, btnRemoveUser, chkUserRoles);
            LayOutGroup(gbxScreens, "Roles allowed on each screen", 430, lstScreens, null, null, null, chkScreenRoles);
            btnAddRole.Click += btnAddRole_Click;
            btnRemoveRole.Click += btnRemoveRole_Click;
            btnAddUser.Click += btnAddUser_Click;
            btnRemoveUser.Click += btnRemoveUser_Click;
            lstUsers.SelectedIndexChanged += lstUsers_SelectedIndexChanged;
            lstScreens.SelectedIndexChanged += lstScreens_SelectedIndexChanged;
            chkUserRoles.ItemCheck += chkUserRoles_ItemCheck;
            chkScreenRoles.ItemCheck += chkScreenRoles_ItemCheck;
            // 
            // chkDefault, btnOk, btnCancel
            // 
            chkDefault.Text = "Use as default for new applications";
            chkDefault.BackColor = System.Drawing.Color.Transparent;
            chkDefault.Location = new System.Drawing.Point(12, 385);
            chkDefault.Size = new System.Drawing.Size(240, 21);
            btnOk.Text = "&OK";
            btnOk.Location = new System.Drawing.Point(474, 384);
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.Click += btnOk_Click;
            btnCancel.Text = "Cancel";
            btnCancel.Location = new System.Drawing.Point(555, 384);
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.Click += btnCancel_Click;
            gradientPanel1.Controls.AddRange(new Control[] { lblAuthMode, ddAuthMode, gbxRoles, gbxUsers, gbxScreens, chkDefault, btnOk, btnCancel });
            gradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(223, 233, 244), System.Drawing.Color.FromArgb(195, 217, 240));
            gradientPanel1.Dock = DockStyle.Fill;
            // 
            // SecurityContextForm
            // 
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(640, 416);
            Controls.Add(gradientPanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SecurityContextForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Security Options";
            gradientPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
