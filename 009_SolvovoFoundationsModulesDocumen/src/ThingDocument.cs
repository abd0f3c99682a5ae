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
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Modules.DocumentModule
{
    /// <summary>
    /// Smart part showing entities and relations as diagram nodes and connections.
    /// </summary>
    [SmartPart]
    public class ThingDocument : UserControl,  IThingDocument
    {
        #region Private Members
       
        /// <summary>
        /// Tracks the current selection so property and relation handlers act on the right node.
        /// </summary>
        private Node _selectedNode;
        private ThingDocumentContainer _container;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private ThingDocumentPresenter _presenter;

        #endregion

        #region Public Events

        public event EventHandler<CollectionExEventArgs> SelectedNodeChanged;      

        #endregion

        #region Public Properties

      
        /// <summary>
        /// The getter currently returns an empty string and the setter discards its value.
        /// </summary>
        public string DocumentName
        {
            get { return ""; }
            set { }
        }

        /// <summary>
        /// ObjectBuilder injects a new presenter instance for each document.
        /// </summary>
        [CreateNew]
        public ThingDocumentPresenter Presenter
        {
            set
            {
            }
        }

        #endregion

        #region Event Implementation

        private void diagram1_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void diagram1_DragDrop(object sender, DragEventArgs e)
        {
        }


        /// <summary>
        /// Returning true reports every command key as handled, so nothing is passed on for further
        /// key processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return true;
        }



        private void EventSink_PropertyChanging(PropertyChangingEventArgs e)
        {
        }

        private void EventSink_PropertyChanged(PropertyChangedEventArgs e)
        {
        }
        

        
        protected override void OnLoad(EventArgs e)
        {
        }

        /// <summary>
        /// Called when connections are added or removed so the relation handling can follow the
        /// diagram.
        /// </summary>
        private void EventSink_ConnectionsChanged(CollectionExEventArgs e)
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
        /// Each document is bound to its container, passed in at construction.
        /// </summary>
        public ThingDocument(ThingDocumentContainer container)
        {
        }

        /// <summary>
        /// Removes the things tied to the given relation.
        /// </summary>
        public void CleanUpThings(Relation relation)
        {
        }

        /// <summary>
        /// RefreshThingSymbols and RefreshRelations are separate, so symbols can be refreshed
        /// without rebuilding connections.
        /// </summary>
        public void RefreshThingSymbols()
        {
        }

        public void RefreshRelations()
        {
        }


        /// <summary>
        /// Currently returns null.
        /// </summary>
        public ThingDocumentContainer ThingDocumentContainer
        {
            get { return null; }
        }

        /// <summary>
        /// showDialog controls prompting; toFileSystem selects a file target over the repository.
        /// </summary>
        public void SaveDocument(bool showDialog, bool toFileSystem)
        {
        }

        public void LoadDocument()
        {
        }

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
        #endregion

        #region VS Generated Code
        /// <summary>
        /// Mouse release handler, kept with the generated code region.
        /// </summary>
        private void diagram_MouseUp(object sender, MouseEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }
        #endregion

        #region Component Designer generated code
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
