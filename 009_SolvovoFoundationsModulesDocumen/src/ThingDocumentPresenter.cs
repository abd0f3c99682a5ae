using System;
using Microsoft.Practices.CompositeUI.EventBroker;
using Solvovo.Foundations.Infrastructure.Interface;
using Syncfusion.Windows.Forms.Diagram;
using Microsoft.Practices.CompositeUI.SmartParts;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Microsoft.Practices.CompositeUI.Utility;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.Infrastructure.Interface.Services;
using Solvovo.Foundations.Modules.DocumentModule.Constants;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using System.Windows.Forms;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Resources;

using Solvovo.Foundations.UI;

namespace Solvovo.Foundations.Modules.DocumentModule
{
    /// <summary>
    /// Presenter for the entity diagram; it publishes selection and refresh notices globally.
    /// </summary>
    public class ThingDocumentPresenter : Presenter<IThingDocument>
    {
        [EventPublication("SelectedObjectChanged", PublicationScope.Global)]
        public event EventHandler<EventArgs<Object>> SelectedObjectChanged;

        [EventPublication("RefreshNeeded", PublicationScope.Global)]
        public event EventHandler<EventArgs<Object>> RefreshNeeded;

        /// <summary>
        /// The last node reported as selected, shared between the selection and property handlers.
        /// </summary>
        private Node _selectedNode;
        private IContextService _contextService;
        private INameValidationService _nameValidationService;
   
         public override void OnViewReady()
        {
            
        }

         public void OnCloseView()
         {
         }

        #region Public Methods

       public void SaveDocument(ThingDocumentContainer docContainer, Model model, bool showDialog, bool toFileSystem)
        {
        }

        public void LoadDocument( ThingDocumentContainer container, Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram)
        {
        }

        /// <summary>
        /// Turns dropped drag data into a node on the given diagram.
        /// </summary>
        public void AddNewNode(DragEventArgs e, Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram)
        {
        }


        #endregion

        #region Selected Node Handling
     
        public void SelectedNodeChanged(CollectionExEventArgs e)
        {
        }
     #endregion

        #region Relation Handling

        /// <summary>
        /// Called with the changed connection collection so the underlying relations can be
        /// updated.
        /// </summary>
        public void ChangeRelationship(CollectionExEventArgs e)
        {
        }

        #endregion


        #region Property Changed Handling

    

        /// <summary>
        /// Runs before a property value is applied, so it can still be checked here.
        /// </summary>
        public void PropertyChanging(PropertyChangingEventArgs e)
        {
        }

        /// <summary>
        /// Counter kept across PropertyChanged calls.
        /// </summary>
        int count = 0;
        public void PropertyChanged(PropertyChangedEventArgs e)
        {
        }
      
        #endregion


        /// <summary>
        /// Marshalled onto the UI thread because it touches diagram controls; it also receives this
        /// presenter's own published refreshes.
        /// </summary>
        [EventSubscription("RefreshNeeded", ThreadOption.UserInterface)]
        public void OnRefreshNeeded(object sender, EventArgs<Object> e)
        {

        }
    
        #region Boilerplate codes

        protected virtual void OnSelectedObjectChanged(EventArgs<Object> e)
        {
        }

        /// <summary>
        /// Protected virtual raiser for the RefreshNeeded publication.
        /// </summary>
        protected virtual void OnRefreshNeeded(EventArgs<Object> e)
        {
        }

        #endregion

    }

}
