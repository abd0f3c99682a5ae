/*
 * Lets the user choose actions by dragging them from a list of all context actions onto a diagram,
 * where each chosen action becomes an ActionSymbol node. LoadActions fills the list and stores the
 * owner id. The Create New button reuses that id when it refreshes the list after adding an
 * action. LoadSelectedActions restores earlier choices as nodes, and GetSelectedActions reads the
 * actions back from the diagram model in node order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Solvovo.Foundations.Actions.Wizards.Factory;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.UI.Forms;
using Syncfusion.Windows.Forms.Diagram;

namespace Solvovo.Foundations.Actions.Wizards.UI_Pieces
{
    public partial class ActionSelector : UserControl
    {
        private readonly IContextService _contextService;
        private readonly INameValidationService _nameValidationService;
        private Guid _ownerActionId;

        /// <summary>
        /// Set on a press in the list and cleared on every move, so only the first move after a
        /// press starts a drag.
        /// </summary>
        private bool _mouseDown;

        public ActionSelector(IContextService contextService, INameValidationService nameValidationService)
        {
            this._contextService = contextService;
            this._nameValidationService = nameValidationService;
            InitializeComponent();
            // Items are FoundationAction objects, so the list shows each action's Name property.
            listBox1.DisplayMember = "Name";
        }

        public void LoadActions(Guid ownerActionId)
        {
            _ownerActionId = ownerActionId;
            listBox1.Items.Clear();
            // The owner action is left out, so an action cannot be chosen as part of itself.
            foreach(var action in this._contextService.ActionList)
                if (action.Id != ownerActionId)
                    listBox1.Items.Add(action);
        }

        /// <summary>
        /// Appends one node per action in list order, without the duplicate check that the drop
        /// handler applies.
        /// </summary>
        public void LoadSelectedActions(List<FoundationAction> actions)
        {
            foreach(FoundationAction action in actions)
            {
                var actionSymbol = new ActionSymbol();
                actionSymbol.Name = action.Name;
                actionSymbol.LabelText = action.Name;
                actionSymbol.Action = action;
                model1.AppendChild(actionSymbol);
            }
        }

        public List<FoundationAction> GetSelectedActions()
        {
            var actions = new List<FoundationAction>();
            // Every node is cast to ActionSymbol, so a node of any other type would throw
            // InvalidCastException.
            foreach (ActionSymbol symbol in model1.Nodes)
            {
                actions.Add(symbol.Action);
            }
            return actions;
        }

        private void listBox1_MouseDown(object sender, MouseEventArgs e)
        {
            _mouseDown = true;
        }
        
        private void listBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (_mouseDown)
            {
                // SelectedItem is null when nothing is selected, so a press that selects no item
                // starts no drag.
                var action = listBox1.SelectedItem as FoundationAction;
                if (action != null)
                {
                    var actionSymbol = new ActionSymbol();
                    actionSymbol.Name = action.Name;
                    actionSymbol.LabelText = action.Name;
                    actionSymbol.Action = action;
                    // The drag data is a new symbol built from the selected action, and the drop
                    // handler reads it by its type.
                    listBox1.DoDragDrop(actionSymbol, DragDropEffects.All);
                }
            }
            _mouseDown = false;
        }

        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            var form = new ActionSelectionForm(_contextService);
            // The action is added only when the type dialog returns OK, a wizard form exists for
            // the chosen type, and that form also returns OK.
            if (form.ShowDialog() == DialogResult.OK)
            {
                var action = new FoundationAction();
                action.ActionType = form.SelectedAction;
                action.Wizard = ActionWizardFactory.GetActionWizard(action, _contextService, _nameValidationService);
                if (action.Wizard.WizardForm != null)
                {
                    if (action.Wizard.WizardForm.ShowDialog() == DialogResult.OK)
                    {
                        action.Name = action.Wizard.ActionName;
                        action.Configured = true;
                        action.IsValid = true;
                        action.XmlActionConfig = action.Wizard.SaveActionConfiguration();
                        _contextService.AddAction(action);
                        // Refreshes the list so the new action appears, still leaving out the
                        // owner.
                        LoadActions(this._ownerActionId);
                    }
                }
            }
        }

        private void diagram1_DragDrop(object sender, DragEventArgs e)
        {
            // Drag coordinates are in screen space. They are turned into diagram client
            // coordinates and then shifted by the view origin. For example, a client point of
            // (100, 50) with origin (200, 0) gives a pin point of (300, 50).
            Point point = diagram1.PointToClient(new Point(e.X, e.Y));
            point.Offset((int)diagram1.View.Origin.X, (int)diagram1.View.Origin.Y);
            // get node from drag data 
            ActionSymbol nd = (ActionSymbol)e.Data.GetData(typeof(ActionSymbol));
            if (nd != null)
            {
                // adjust node position
                nd.PinPoint = point; 
                bool exists = false;
                // Duplicates are matched by Action.Id, and the loop does not stop at the first
                // match.
                foreach (ActionSymbol node in model1.Nodes)
                    if (node.Action.Id == nd.Action.Id)
                    {
                        exists = true;
                        AfMessageBox.Show(nd.Name + " already exists in the container.", "Action Exists", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                if (!exists)
                {
                    // add the node to the diagram
                    diagram1.Model.AppendChild(nd);
                }
            }
        }

        private void diagram1_DragEnter(object sender, DragEventArgs e)
        {
            // Any drag data is accepted here, because the drop handler ignores data that holds no
            // ActionSymbol.
            e.Effect = DragDropEffects.All;
        }
    }
}
