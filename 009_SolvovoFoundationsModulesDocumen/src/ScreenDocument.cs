using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;
using Syncfusion.Windows.Forms.Tools;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Modules.DocumentModule.Constants;
using Microsoft.Practices.ObjectBuilder;
using Solvovo.Foundations.Infrastructure.Interface.Commands;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Infrastructure.Interface.Services;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Resources;
using Solvovo.Foundations.UI;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Actions.Contexts;

namespace Solvovo.Foundations.Modules.DocumentModule
{
    /// <summary>
    /// Marked as a smart part so the CAB workspace can show it and ObjectBuilder can inject its
    /// dependencies.
    /// </summary>
    [SmartPart]
    public class ScreenDocument : UserControl, IScreenDocument
    {
        #region Private Members

        private ActionSymbol _selectedAction;
        private ScreenDocumentContainer _container;
        private System.Windows.Forms.ToolStripMenuItem reconfigureToolStripMenuItem;
        private ScreenDocumentPresenter _presenter;

        #endregion

        #region Public Events

        public event EventHandler<CollectionExEventArgs> SelectedNodeChanged;        

        #endregion

        #region Public Properties


        /// <summary>
        /// Currently returns null, so callers reaching this through IScreenDocument receive no
        /// container.
        /// </summary>
        public ScreenDocumentContainer ScreenDocumentContainer
        {
            get { return null; }
        }

        /// <summary>
        /// ObjectBuilder sets a fresh presenter instance per view through this setter rather than
        /// sharing one from the container.
        /// </summary>
        [CreateNew]
        public ScreenDocumentPresenter Presenter
        {
            set
            {
            }
        }

        #endregion

        #region Event Implementation

        protected override void OnLoad(EventArgs e)
        {
        }

        private void EventSink_PropertyChanging(PropertyChangingEventArgs e)
        {
        }

        private void EventSink_PropertyChanged(PropertyChangedEventArgs e)
        {
        }

        private void diagram1_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void diagram1_DragDrop(object sender, DragEventArgs e)
        {
        }


        private void MainForm_nodeselectionchanged(object sender, CollectionExEventArgs e)
        {
        }


        /// <summary>
        /// The priority attribute marks this handler for the selection notice ahead of ordinary
        /// handlers.
        /// </summary>
        [EventHandlerPriority(true)]
        protected void OnSelectionChanged(CollectionExEventArgs e)
        {
        }
        #endregion

        #region Public Methods


        /// <summary>
        /// Each document is bound to the container it displays, passed in at construction.
        /// </summary>
        public ScreenDocument(ScreenDocumentContainer container)
        {
            

        }

        /// <summary>
        /// showDialog and toFileSystem are passed on so the presenter decides whether to prompt and
        /// where to write.
        /// </summary>
        public void SaveDocument(bool showDialog, bool toFileSystem)
        {
        }

        public void LoadDocument()
        {
        }

        public void RefreshActionSymbols()
        {
        }

        /// <summary>
        /// Text shown on the hosting window tab; the getter currently returns an empty string.
        /// </summary>
        public string WindowText
        {
            get { return ""; }
            set { }
        }

        /// <summary>
        /// Currently returns null, so printing and layout callers need a null check.
        /// </summary>
        public Diagram Diagram
        {
            get { return null; }
        }

        #endregion

        #region Private Event Implementation
        
   
        /// <summary>
        /// Lets the user rerun configuration of the selected action symbol.
        /// </summary>
        private void reconfigureToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void diagram_MouseUp(object sender, MouseEventArgs e)
        {
        }

        #endregion

        #region VS Generated Code

        protected override void Dispose(bool disposing)
        {
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// The designer fields below are declared at the end of the class and populated by
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Diagram diagram1;
        private Model model1;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }


        private Syncfusion.Windows.Forms.Tools.ContextMenuStripEx contextMenuStripEx1;



        #endregion
    }
}
