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
        private ActionType actionTypeHover;
        private PointF lastCursorPoint;
        private SuperLabel _selectedActionType;
        private IContainer components;
        private FlowLayout flowLayout1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private GroupBar groupBar1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private Syncfusion.Windows.Forms.ButtonAdv btnCancel;
        private Syncfusion.Windows.Forms.ButtonAdv btnOk;

        public ActionSelectionForm(IContextService contextService)
        {
        }

        public ActionSelectionForm(IContextService contextService, ActionClassification classification)
        {
        }

        public ActionSelectionForm(IContextService contextService, List<ActionClassification> classificationList)
        {
        }

        private void AddGroupBarItem(ActionClassification classification)
        {
        }

        public ActionType SelectedAction
        {
            get { return null; }
        }

        public void SelectGroupBarItem(ActionClassification classification)
        {
        }

        private void groupBar1_GroupBarItemSelected(object sender, EventArgs e)
        {
        }

        private void label_MouseHover(object sender, EventArgs e)
        {
        }

        private void timer_Tick(object sender, EventArgs e)
        {
        }

        private void label_DoubleClick(object sender, EventArgs e)
        {
        }

        private void label_Click(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void btnOk_Click(object sender, EventArgs e)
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
