using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.ObjectBuilder;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Infrastructure.Interface.Constants;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.DataInterrogator;


namespace Solvovo.Foundations.Modules.DocumentModule
{
/// <summary>
/// [SmartPart] lets the Composite UI Application Block place this control in a workspace as a view.
/// The presenter reaches it only through IAppFlowDocument.
/// </summary>
[SmartPart]
public class AppFlowDocument : System.Windows.Forms.UserControl, IAppFlowDocument
{
///<summary>Handles event 'node selection changed'.</summary>
public event System.EventHandler<CollectionExEventArgs> SelectedNodeChanged;

private AppFlowDocumentContainer _container;
private AppFlowDocumentPresenter _presenter;
private System.ComponentModel.IContainer components;
private Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram1;
private Syncfusion.Windows.Forms.Diagram.Model model1;

public AppFlowDocument(AppFlowDocumentContainer container)
{
}

public string DocumentName
{
get { return ""; }
set { }
}

public string DocumentNamePlusExt
{
get { return ""; }
}

private void diagram1_DragEnter(object sender, DragEventArgs e)
{
}

private void EventSink_PropertyChanged(Syncfusion.Windows.Forms.Diagram.PropertyChangedEventArgs e)
{
}

///<summary>Presenter associated with this view.</summary>
[CreateNew]
public AppFlowDocumentPresenter Presenter
{
// ObjectBuilder calls this setter with a newly built presenter because of [CreateNew]. The setter
// is therefore the point where view and presenter are joined.
set { }
}

protected override void OnLoad(EventArgs e)
{
}

private void EventSink_ConnectionsChanged(CollectionExEventArgs e)
{
}

private void MainForm_nodeselectionchanged(object sender, CollectionExEventArgs e)
{
}

///<summary>
/// Invokes the event handlers registered for the 'Selection Changed' event.
///</summary>
///<param name="e">An object that contains the event data.</param>
[EventHandlerPriority(true)]
protected void OnSelectionChanged(CollectionExEventArgs e)
{
}

private void diagram1_DragDrop(object sender, DragEventArgs e)
{
}

// Save the current Appflow document.
public void SaveDocument(bool showDialog, bool toFileSystem)
{
}

// Load the current Appflow document from a saved XML file
public void LoadDocument(System.Xml.XmlDocument xmlDoc)
{
}

public Syncfusion.Windows.Forms.Diagram.Controls.Diagram Diagram
{
get { return null; }
}

/// <summary>
/// When disposing is false the call comes from the finalizer, so other managed objects must not be
/// touched then. base.Dispose runs in both cases, so the control itself is always released.
/// </summary>
protected override void Dispose(bool disposing)
{
// components may be null, and the check avoids a NullReferenceException on dispose.
if (disposing && (components != null))
{
components.Dispose();
}
base.Dispose(disposing);
}

private void InitializeComponent()
{
}

}
}
