/*
 * Dialog for picking one action type. Each classification becomes a group in a GroupBar, and each
 * of its action types that has a wizard becomes a clickable label in that group. Clicking a label
 * highlights it, enables OK and makes it SelectedAction; a double click also confirms the choice.
 * Hovering starts a timer, and when it fires with the cursor unmoved, the type's tooltip is shown
 * through AfToolTip, with the context service remembering tips the user hid. The constructor
 * builds the groups, so the classification list is fixed once the form exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.UI.Forms
{
    public class ActionSelectionForm : AfForm
    {
        private readonly Dictionary<ActionClassification, List<FoundationAction>> _sortedActions;
        private readonly IContextService _contextService;
        /// <summary>
        /// The action type under the cursor at the last hover; timer_Tick reads it.
        /// </summary>
        private ActionType actionTypeHover;
        /// <summary>
        /// Screen position of the cursor when the hover began; the tip is shown only if the cursor
        /// is still there.
        /// </summary>
        private PointF lastCursorPoint;
        /// <summary>
        /// The highlighted label; its Tag holds the ActionType that SelectedAction returns.
        /// </summary>
        private SuperLabel _selectedActionType;
        private IContainer components;
        private FlowLayout flowLayout1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private GroupBar groupBar1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private Syncfusion.Windows.Forms.ButtonAdv btnCancel;
        private Syncfusion.Windows.Forms.ButtonAdv btnOk;
        private System.Windows.Forms.Timer _toolTipTimer;
        /// <summary>
        /// Classifications in the order their groups were added. A classification's index here
        /// equals its GroupBar item index, because classifications without wizard types get no
        /// group and would otherwise shift the positions.
        /// </summary>
        private readonly List<ActionClassification> _groupClassifications = new List<ActionClassification>();

        /// <summary>
        /// Offers every classification that has an action type with a wizard.
        /// </summary>
        public ActionSelectionForm(IContextService contextService)
            : this(contextService, new List<ActionClassification>((ActionClassification[])Enum.GetValues(typeof(ActionClassification))))
        {
        }

        /// <summary>
        /// The chained constructor runs first and builds the group, so this body can select it.
        /// </summary>
        public ActionSelectionForm(IContextService contextService, ActionClassification classification)
            : this(contextService, new List<ActionClassification> { classification })
        {
            SelectGroupBarItem(classification);
        }

        /// <summary>
        /// Builds one group per classification, in list order; layout is suspended so the bar is
        /// laid out once, after all groups are added.
        /// </summary>
        public ActionSelectionForm(IContextService contextService, List<ActionClassification> classificationList)
        {
            _contextService = contextService;
            InitializeComponent();
            groupBar1.SuspendLayout();
            foreach (ActionClassification classification in classificationList)
                AddGroupBarItem(classification);
            groupBar1.ResumeLayout(true);
        }

        /// <summary>
        /// Adds one group of labels, one per action type of the classification that has a wizard;
        /// a classification without such types gets no group.
        /// </summary>
        private void AddGroupBarItem(ActionClassification classification)
        {
            List<ActionType> actionTypes;
            // A classification missing from the context service's map gets no group.
            if (!_contextService.GetActionTypes().TryGetValue(classification, out actionTypes))
                return;
            var panel = new System.Windows.Forms.FlowLayoutPanel { FlowDirection = System.Windows.Forms.FlowDirection.TopDown, WrapContents = false, AutoScroll = true, BackColor = Color.White };
            foreach (ActionType actionType in actionTypes)
            {
                // Only types that name a wizard type are offered; the others are skipped.
                if (actionType.AssemblyInfo == null || string.IsNullOrEmpty(actionType.AssemblyInfo.WizardType))
                    continue;
                // Text is indented 44 pixels past the image when the type has one and 6 pixels
                // when it does not; the ActionType goes into Tag for the handlers.
                var label = new SuperLabel { Text = actionType.Name, Tag = actionType, Image = actionType.Image, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleLeft, Padding = new System.Windows.Forms.Padding(actionType.Image == null ? 6 : 44, 0, 0, 0), Size = new Size(270, 36), Cursor = System.Windows.Forms.Cursors.Hand };
                label.Click += label_Click;
                label.DoubleClick += label_DoubleClick;
                label.MouseHover += label_MouseHover;
                panel.Controls.Add(label);
            }
            // A group without labels is dropped, and its panel, which no control owns, is
            // disposed.
            if (panel.Controls.Count == 0)
            {
                panel.Dispose();
                return;
            }
            // Recorded just before the item is added, so the list stays index-aligned with the
            // GroupBar items.
            _groupClassifications.Add(classification);
            groupBar1.GroupBarItems.Add(new GroupBarItem { Text = classification.ToString(), Client = panel });
        }

        /// <summary>
        /// The chosen action type, or null while no label has been clicked.
        /// </summary>
        public ActionType SelectedAction
        {
            // Null until a label is clicked, and null again after a group change drops the choice.
            get { return _selectedActionType == null ? null : (ActionType)_selectedActionType.Tag; }
        }

        public void SelectGroupBarItem(ActionClassification classification)
        {
            // IndexOf gives -1 for a classification that got no group, and then nothing is
            // selected.
            int index = _groupClassifications.IndexOf(classification);
            if (index >= 0)
            {
                groupBar1.SelectedItem = index;
                // Runs the handler directly so the rule for dropping a choice also applies after a
                // selection made in code.
                groupBar1_GroupBarItemSelected(groupBar1, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A choice made in another group is dropped when a group is selected.
        /// </summary>
        private void groupBar1_GroupBarItemSelected(object sender, EventArgs e)
        {
            // The choice is dropped only when its label is no longer visible, which is how the
            // code tells that the label lies in a group not shown; its highlight goes and OK is
            // disabled.
            if (_selectedActionType != null && !_selectedActionType.Visible)
            {
                _selectedActionType.BackColor = Color.Transparent;
                _selectedActionType = null;
                btnOk.Enabled = false;
            }
        }

        private void label_MouseHover(object sender, EventArgs e)
        {
            // Each hover restarts the 800 ms timer, so a tip appears only after the cursor has
            // rested that long on one label.
            actionTypeHover = (ActionType)((SuperLabel)sender).Tag;
            lastCursorPoint = System.Windows.Forms.Cursor.Position;
            _toolTipTimer.Stop();
            _toolTipTimer.Start();
        }

        /// <summary>
        /// Shows the hovered action type's tooltip once the cursor has rested on its label, unless the
        /// user chose not to see it again.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            _toolTipTimer.Stop();
            // No tip is shown when nothing is hovered, when the type has no tooltip text, or when
            // the cursor has moved since the hover; Point.Round turns the stored PointF into whole
            // pixels for the comparison.
            if (actionTypeHover == null || string.IsNullOrEmpty(actionTypeHover.ToolTip) || System.Windows.Forms.Cursor.Position != Point.Round(lastCursorPoint))
                return;
            // The tip is keyed by the type's name, so hiding it hides it for every type with that
            // name.
            AfToolTip.ShowTip(_contextService, actionTypeHover.Name, actionTypeHover.ToolTip);
        }

        private void label_DoubleClick(object sender, EventArgs e)
        {
            // Selects first and then confirms, so the double-clicked type is chosen and the dialog
            // closes with OK.
            label_Click(sender, e);
            btnOk_Click(sender, e);
        }

        private void label_Click(object sender, EventArgs e)
        {
            // Only one label is highlighted at a time; the previous one returns to transparent.
            if (_selectedActionType != null)
                _selectedActionType.BackColor = Color.Transparent;
            _selectedActionType = (SuperLabel)sender;
            _selectedActionType.BackColor = Color.FromArgb(255, 223, 140);
            btnOk.Enabled = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Closes only when a type is chosen, however this handler is reached.
            if (SelectedAction == null)
                return;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            groupBar1 = new GroupBar();
            btnOk = new Syncfusion.Windows.Forms.ButtonAdv();
            btnCancel = new Syncfusion.Windows.Forms.ButtonAdv();
            _toolTipTimer = new System.Windows.Forms.Timer(components);
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer1.IsSplitterFixed = true;
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(groupBar1);
            splitContainer1.Panel2.Controls.Add(btnOk);
            splitContainer1.Panel2.Controls.Add(btnCancel);
            splitContainer1.Size = new Size(300, 400);
            splitContainer1.SplitterDistance = 355;
            // 
            // groupBar1
            // 
            groupBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBar1.Name = "groupBar1";
            // 
            // btnOk
            // 
            btnOk.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnOk.Enabled = false;
            btnOk.Location = new Point(132, 8);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.Text = "&OK";
            btnOk.Click += btnOk_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new Point(213, 8);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            // 
            // _toolTipTimer
            // 
            _toolTipTimer.Interval = 800;
            _toolTipTimer.Tick += timer_Tick;
            // 
            // ActionSelectionForm
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(300, 400);
            Controls.Add(splitContainer1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ActionSelectionForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Select an Action Type";
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
