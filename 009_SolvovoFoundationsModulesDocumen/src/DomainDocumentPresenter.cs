using System;
using Microsoft.Practices.CompositeUI.EventBroker;
using Solvovo.Foundations.Infrastructure.Interface;
using Syncfusion.Windows.Forms.Diagram;
using System.Xml;
using Microsoft.Practices.CompositeUI.SmartParts;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.Infrastructure.Interface.Services;
using Solvovo.Foundations.Modules.DocumentModule.Constants;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.UI;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.Resources;
using System.Windows.Forms;

namespace Solvovo.Foundations.Modules.DocumentModule
{
    /// <summary>
    /// Presenter for the domain diagram document; it owns no state beyond the context service and a
    /// counter.
    /// </summary>
    public class DomainDocumentPresenter : Presenter<IDomainDocument>
    {

        private IContextService _contextService;
        private int _appFlowCount = 0;

        /// <summary>
        /// Published globally through the CAB event broker, so any subscriber in any work item
        /// receives it, including other document presenters.
        /// </summary>
        [EventPublication("RefreshNeeded", PublicationScope.Global)]
        public event EventHandler<EventArgs> RefreshNeeded;


        public override void OnViewReady()
        {
        }
       
        public void OnCloseView()
        {

        }

        public void PropertyChanged(PropertyChangedEventArgs e)
        {

        }
                
        public void SelectedNodeChanged(CollectionExEventArgs e)
        {
        }
                
        /// <summary>
        /// The id passed in identifies the document being saved alongside the XML.
        /// </summary>
        public void SaveXml(XmlDocument xmlDoc, Guid id)
        {

        }

        public void AddNewNode(DragDropData data)
        {

        }
    }
}
