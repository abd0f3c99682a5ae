/*
 * Hosts each smart part in its own MDI child form of the parent form, with TabbedMDIManager
 * showing the children as tabs. The _windows map ties each smart part to its form and is the link
 * every handler uses. Activation on either side is reported back through SetActiveSmartPart.
 * Closing first goes through FormClosing, which asks the SmartPartClosing listeners unless the
 * workspace itself started the close. It then goes through FormClosed, which drops the map entry
 * and disposes the smart part.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.Infrastructure.Interface.Workspaces
{
    /// <summary>
    /// Shows each smart part in an MDI child window of the shell, one tab per window; activating
    /// or closing a window activates or closes its smart part.
    /// </summary>
    public class TabbedMDIWorkspace : Workspace<Control, SmartPartInfo>
    {
        private readonly Form _parentForm;
        private readonly TabbedMDIManager _tabbedMDIManager = new TabbedMDIManager();
        private readonly Dictionary<Control, Form> _windows = new Dictionary<Control, Form>();
        /// <summary>
        /// True only while OnClose closes a window, so a close asked of the workspace is not
        /// offered back to listeners for cancelling.
        /// </summary>
        private bool _closing;

        public TabbedMDIWorkspace(Form parentForm)
        {
            _parentForm = parentForm;
            _parentForm.IsMdiContainer = true;
            // Finds the smart part of the newly active MDI child by a linear scan; a child not in
            // the map, or no active child, activates nothing.
            _parentForm.MdiChildActivate += delegate
            {
                foreach (KeyValuePair<Control, Form> window in _windows)
                    if (window.Value == _parentForm.ActiveMdiChild)
                        SetActiveSmartPart(window.Key);
            };
            _tabbedMDIManager.AttachToMdiContainer(_parentForm);
        }

        public TabbedMDIManager TabbedMDIManager
        {
            get { return _tabbedMDIManager; }
        }

        /// <summary>
        /// Tabbed shows the windows maximized under their tabs; otherwise they are arranged as
        /// the layout says.
        /// </summary>
        public void LayoutMdi(MdiLayout layout, bool tabbed)
        {
            if (tabbed)
            {
                if (!_tabbedMDIManager.IsAttached)
                    _tabbedMDIManager.AttachToMdiContainer(_parentForm);
                return;
            }
            // The tabbed manager is detached before the parent's LayoutMdi cascades or tiles the
            // children; choosing tabbed again reattaches it and ignores the layout.
            if (_tabbedMDIManager.IsAttached)
                _tabbedMDIManager.DetachFromMdiContainer(_parentForm, false);
            _parentForm.LayoutMdi(layout);
        }

        protected override void OnShow(Control smartPart, SmartPartInfo smartPartInfo)
        {
            Form window = new Form();
            window.Text = smartPartInfo.Title ?? smartPart.Text;
            window.MdiParent = _parentForm;
            smartPart.Dock = DockStyle.Fill;
            window.Controls.Add(smartPart);
            window.Activated += delegate { SetActiveSmartPart(smartPart); };
            window.FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                // Mono hands a cancel by an earlier window of a closing shell on to the next
                if (_closing || e.Cancel)
                    return;
                WorkspaceCancelEventArgs args = new WorkspaceCancelEventArgs(smartPart);
                RaiseSmartPartClosing(args);
                e.Cancel = args.Cancel;
            };
            window.FormClosed += delegate
            {
                _windows.Remove(smartPart);
                // A smart part already disposed elsewhere is not disposed twice.
                if (!smartPart.IsDisposed)
                    smartPart.Dispose();
            };
            // Registered before Show so the MdiChildActivate handler, which looks windows up in
            // this map, finds the new one when it becomes active.
            _windows[smartPart] = window;
            window.Show();
        }

        protected override void OnActivate(Control smartPart)
        {
            Form window;
            if (_windows.TryGetValue(smartPart, out window))
                window.Activate();
        }

        protected override void OnHide(Control smartPart)
        {
            Form window;
            if (_windows.TryGetValue(smartPart, out window))
                window.Hide();
        }

        protected override void OnClose(Control smartPart)
        {
            Form window;
            if (!_windows.TryGetValue(smartPart, out window))
                return;
            _closing = true;
            // The finally resets the flag even if Close throws, so later closes by the user are
            // still offered to listeners for cancelling.
            try
            {
                window.Close();
            }
            finally
            {
                _closing = false;
            }
        }

        protected override void OnApplySmartPartInfo(Control smartPart, SmartPartInfo smartPartInfo)
        {
            Form window;
            if (_windows.TryGetValue(smartPart, out window) && smartPartInfo.Title != null)
                window.Text = smartPartInfo.Title;
        }
    }
}
