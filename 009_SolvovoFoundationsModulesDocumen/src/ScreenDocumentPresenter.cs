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
    /// <summary>
    /// Presenter for screen documents; it publishes refresh and selection notices and also
    /// subscribes to refresh notices.
    /// </summary>
    public class ScreenDocumentPresenter : Presenter<IScreenDocument>
    {
        private IContextService _contextService;
        private INameValidationService _nameValidationService;

        /// <summary>
        /// The same topic name is published and subscribed here, so a published refresh also
        /// reaches this presenter's own subscriber.
        /// </summary>
        [EventPublication("RefreshNeeded", PublicationScope.Global)]
        public event EventHandler<EventArgs<Object>> RefreshNeeded;


        /// <summary>
        /// Published globally so a property view elsewhere can follow the selected diagram object.
        /// </summary>
        [EventPublication("SelectedObjectChanged", PublicationScope.Global)]
        public event EventHandler<EventArgs<Object>> SelectedObjectChanged;


        public override void OnViewReady()
        {
            
        }

        public void OnCloseView()
        {

        }

        public void SelectedNodeChanged(CollectionExEventArgs e)
        {
        }

        #region Public Methods        

        /// <summary>
        /// The container supplies document identity and the model supplies the symbols to be saved.
        /// </summary>
        public void SaveDocument(ScreenDocumentContainer docContainer, Model model, bool showDialog, bool toFileSystem)
        {
        }

        public void LoadDocument(ScreenDocumentContainer container, Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram)
        {
        }

        public void AddNewNode(ActionSymbol actionSymbol, Model model)
        {
        }

        /// <summary>
        /// Reconfigures an existing action in place of adding a new node.
        /// </summary>
        public void ReconfigureAction(FoundationAction action)
        {
        }

        #endregion

        #region Property Changed Handling

                
        /// <summary>
        /// Runs before the change is applied, so this is the point where a value can still be
        /// checked.
        /// </summary>
        public void PropertyChanging(PropertyChangingEventArgs e)
        {
        }

        
        public void PropertyChanged(PropertyChangedEventArgs e)
        {
        }
        #endregion

        #region Selected Node Handling
        #endregion


        /// <summary>
        /// ThreadOption.UserInterface marshals the call onto the UI thread so diagram controls can
        /// be touched here.
        /// </summary>
        [EventSubscription("RefreshNeeded", ThreadOption.UserInterface)]
        public void OnRefreshNeeded(object sender, EventArgs<Object> e)
        {

        }


        #region Boilerplate codes

        /// <summary>
        /// Protected virtual raiser so subclasses can extend the publication.
        /// </summary>
        protected virtual void OnSelectedObjectChanged(EventArgs<Object> e)
        {
        }

        protected virtual void OnRefreshNeeded(EventArgs<Object> e)
        {
        }

        #endregion

        #region Private Event Implementation
        
        #endregion

    }
}
