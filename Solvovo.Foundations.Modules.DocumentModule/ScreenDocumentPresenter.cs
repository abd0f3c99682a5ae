/*
 * Presents a screen document whose diagram holds action symbols. OnViewSet takes the context and
 * name validation services from the WorkItem. Loading pulls the saved ActionSymbols from the
 * container through DocumentPersister. Adding a symbol runs the action's wizard when the action is
 * unconfigured, registers the action with the context service, appends the symbol and saves the
 * screen at once. Label edits are validated before they apply, where PropertyChanging can cancel
 * them, and are copied to the action afterwards. Each change publishes the global RefreshNeeded,
 * which this presenter also subscribes to, so the view redraws its action symbols on the UI
 * thread.
 */
using System;
using Microsoft.Practices.CompositeUI.EventBroker;
using Solvovo.Foundations.Infrastructure.Interface;
using Syncfusion.Windows.Forms.Diagram;
using Microsoft.Practices.CompositeUI.SmartParts;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.Infrastructure.Interface.Services;
using Solvovo.Foundations.Modules.DocumentModule.Constants;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.FoundationBlocks;

using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.Resources;
using System.Windows.Forms;
using Solvovo.Foundations.UI;

namespace Solvovo.Foundations.Modules.DocumentModule
{
    public class ScreenDocumentPresenter : Presenter<IScreenDocument>
    {
        private IContextService _contextService;
        private INameValidationService _nameValidationService;

        [EventPublication("RefreshNeeded", PublicationScope.Global)]
        public event EventHandler<EventArgs<Object>> RefreshNeeded;


        [EventPublication("SelectedObjectChanged", PublicationScope.Global)]
        public event EventHandler<EventArgs<Object>> SelectedObjectChanged;

        /// <summary>
        /// Published when the user deletes an action symbol: the action leaves the application.
        /// </summary>
        [EventPublication(EventTopicNames.RemoveAction, PublicationScope.Global)]
        public event EventHandler<EventArgs<FoundationAction>> RemoveActionRequested;


        public override void OnViewReady()
        {
            OnViewSet();
        }

        /// <summary>
        /// Takes the services from the WorkItem as soon as the view is joined.
        /// </summary>
        protected override void OnViewSet()
        {
            if (WorkItem == null)
                return;
            _contextService = WorkItem.Services.Get<IContextService>();
            _nameValidationService = WorkItem.Services.Get<INameValidationService>();
        }

        /// <summary>
        /// True while the action belongs to the application.
        /// </summary>
        public bool IsInContext(FoundationAction action)
        {
            // With no context service every action counts as in context.
            return _contextService == null || _contextService.Actions.ContainsKey(action.Id);
        }

        public void RemoveAction(FoundationAction action)
        {
            EventHandler<EventArgs<FoundationAction>> handler = RemoveActionRequested;
            // A null action or no subscribers publishes nothing.
            if (action != null && handler != null)
                handler(this, new EventArgs<FoundationAction>(action));
        }

        /// <summary>
        /// Lets the user pick an action type and adds a new action of it at the point.
        /// </summary>
        public void SelectNewAction(Model model, System.Drawing.Point point)
        {
            using (Solvovo.Foundations.UI.Forms.ActionSelectionForm form = new Solvovo.Foundations.UI.Forms.ActionSelectionForm(_contextService))
            {
                // A cancelled dialog, or OK with no action type chosen, creates nothing.
                if (form.ShowDialog() != DialogResult.OK || form.SelectedAction == null)
                    return;
                FoundationAction action = new FoundationAction();
                action.ActionType = form.SelectedAction;
                ActionSymbol symbol = new ActionSymbol();
                symbol.Action = action;
                // Clamps the pin point to at least 60 on X and 30 on Y; a click at (10, 200) pins
                // the symbol at (60, 200).
                symbol.PinPoint = new System.Drawing.PointF(Math.Max(point.X, 60), Math.Max(point.Y, 30));
                // AddNewNode runs the wizard if the new action is not yet Configured; a cancelled
                // wizard discards the symbol.
                AddNewNode(symbol, model);
            }
        }

        public void OnCloseView()
        {

        }

        public void SelectedNodeChanged(CollectionExEventArgs e)
        {
            NodeCollection selection = View.Diagram.View.SelectionList;
            // Only the first selected node counts; a non-action node or an empty selection
            // publishes null.
            ActionSymbol symbol = selection.Count > 0 ? selection[0] as ActionSymbol : null;
            OnSelectedObjectChanged(new EventArgs<Object>(symbol != null ? symbol.Action : null));
        }

        #region Public Methods        

        public void SaveDocument(ScreenDocumentContainer docContainer, Model model, bool showDialog, bool toFileSystem)
        {
            // Persists every node of the model; the dialog and file-system flags are passed
            // through unchanged.
            DocumentPersister.Persist(docContainer, model.Nodes, showDialog, toFileSystem, _contextService);
        }

        public void LoadDocument(ScreenDocumentContainer container, Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram)
        {
            NodeCollection nodes = DocumentPersister.LoadActionSymbols(container, _contextService);
            // A null collection means nothing was loaded, and the diagram is left as it is.
            if (nodes == null)
                return;
            // Iterates over a copy, because detaching a symbol from its parent graph may change
            // the loaded collection during enumeration.
            foreach (Node node in new System.Collections.Generic.List<Node>(nodes))
            {
                ActionSymbol symbol = node as ActionSymbol;
                // Skips nodes that are not actions, and actions already on the diagram; FindSymbol
                // matches by Id, so no action is shown twice.
                if (symbol == null || symbol.Action == null || FindSymbol(diagram.Model, symbol.Action) != null)
                    continue;
                // The symbol is detached from the graph it was loaded into before it is appended,
                // so it has a single parent.
                if (symbol.ParentGraph != null)
                    symbol.ParentGraph.RemoveChild(symbol);
                diagram.Model.AppendChild(symbol);
            }
        }

        /// <summary>
        /// Places an action on the screen: a new action runs its wizard first (a cancelled wizard
        /// adds nothing) and joins the application; the screen is saved to its container.
        /// </summary>
        public void AddNewNode(ActionSymbol actionSymbol, Model model)
        {
            FoundationAction action = actionSymbol.Action;
            // A symbol with no action, or one whose action is already on the screen, is ignored.
            if (action == null || FindSymbol(model, action) != null)
                return;
            // Configured actions skip the wizard; a cancelled wizard returns before the context,
            // the model or the saved file change.
            if (!action.Configured && !RunWizard(action))
                return;
            // An action already registered by Id is not added to the context a second time.
            if (!_contextService.Actions.ContainsKey(action.Id))
                _contextService.AddAction(action);
            actionSymbol.LabelText = action.Name;
            model.AppendChild(actionSymbol);
            // Saves silently, with no dialog and not to the file system, after every addition.
            SaveDocument(View.ScreenDocumentContainer, model, false, false);
            OnRefreshNeeded(new EventArgs<Object>(action));
        }

        public void ReconfigureAction(FoundationAction action)
        {
            // Only an OK in the wizard publishes a refresh.
            if (RunWizard(action))
                OnRefreshNeeded(new EventArgs<Object>(action));
        }

        /// <summary>
        /// Shows the wizard of the action's type (with the action's saved settings); on OK the
        /// action takes the wizard's name and settings.
        /// </summary>
        private bool RunWizard(FoundationAction action)
        {
            // A null wizard, or one without a form, makes the method return false, so the caller
            // adds nothing.
            action.Wizard = Solvovo.Foundations.Actions.Wizards.Factory.ActionWizardFactory.GetActionWizard(action, _contextService, _nameValidationService);
            if (action.Wizard == null || action.Wizard.WizardForm == null)
                return false;
            // An unnamed action takes the next name from the context service.
            action.Wizard.ActionName = String.IsNullOrEmpty(action.Name) ? _contextService.GetNextActionName() : action.Name;
            // Saved settings are loaded, so reconfiguring starts from the action's current
            // configuration.
            if (action.XmlActionConfig != null)
                action.Wizard.LoadActionConfiguration(action.XmlActionConfig);
            // On any result other than OK the action's name, flags and configuration stay as they
            // were.
            if (action.Wizard.WizardForm.ShowDialog() != DialogResult.OK)
                return false;
            action.Name = action.Wizard.ActionName;
            action.Configured = true;
            action.IsValid = true;
            action.XmlActionConfig = action.Wizard.SaveActionConfiguration();
            return true;
        }

        private static ActionSymbol FindSymbol(Model model, FoundationAction action)
        {
            // Linear search by action Id over the model's top-level nodes; returns null when none
            // matches.
            foreach (Node node in model.Nodes)
                if (node is ActionSymbol && ((ActionSymbol)node).Action != null && ((ActionSymbol)node).Action.Id == action.Id)
                    return (ActionSymbol)node;
            return null;
        }

        #endregion

        #region Property Changed Handling

                
        public void PropertyChanging(PropertyChangingEventArgs e)
        {
            FoundationAction action = LabelledAction(e.NodeAffected, e.PropertyName);
            // Only label edits on action symbols are checked; with no validation service every
            // name is allowed.
            if (action == null || _nameValidationService == null)
                return;
            // Values that are not strings reach the check as null.
            Solvovo.Foundations.Modules.NameValidationServiceModule.Interface.NameValidationError error = _nameValidationService.CheckNewName(e.OldValue as string, e.NewValue as string, action);
            if (error != null && error.HasError)
            {
                // Cancelling keeps the old label, and the error message is shown to the user.
                e.Cancel = true;
                Solvovo.Foundations.UI.Forms.AfMessageBox.Show(error.Message, Solvovo.Foundations.UI.Constants.ErrorMessages.NamingError);
            }
        }

        
        public void PropertyChanged(PropertyChangedEventArgs e)
        {
            FoundationAction action = LabelledAction(e.NodeAffected, e.PropertyName);
            if (action == null)
                return;
            // A non-string value sets the name to null.
            action.Name = e.NewValue as string;
            OnRefreshNeeded(new EventArgs<Object>(action));
        }

        /// <summary>
        /// The action whose symbol label the change is about, or null.
        /// </summary>
        private static FoundationAction LabelledAction(Node node, string propertyName)
        {
            // Only a Text change on a TextNode whose parent is an ActionSymbol qualifies.
            if (propertyName != "Text" || !(node is TextNode) || !(node.ParentGraph is ActionSymbol))
                return null;
            return ((ActionSymbol)node.ParentGraph).Action;
        }
        #endregion

        #region Selected Node Handling
        #endregion


        [EventSubscription("RefreshNeeded", ThreadOption.UserInterface)]
        public void OnRefreshNeeded(object sender, EventArgs<Object> e)
        {
            if (View != null)
                View.RefreshActionSymbols();
        }


        #region Boilerplate codes

        protected virtual void OnSelectedObjectChanged(EventArgs<Object> e)
        {
            // The handler is copied to a local, so an unsubscription between the check and the
            // call cannot null it.
            EventHandler<EventArgs<Object>> handler = SelectedObjectChanged;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnRefreshNeeded(EventArgs<Object> e)
        {
            // Same copy-then-invoke pattern as OnSelectedObjectChanged.
            EventHandler<EventArgs<Object>> handler = RefreshNeeded;
            if (handler != null)
                handler(this, e);
        }

        #endregion

        #region Private Event Implementation
        
        #endregion

    }
}
