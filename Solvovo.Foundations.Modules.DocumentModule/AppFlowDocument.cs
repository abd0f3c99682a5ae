/*
 * Shows an app flow as a diagram of screen and flow symbols joined by connectors, and keeps it in
 * step with the container's XML. OnLoad joins the presenter first and then rebuilds the diagram
 * from the container's XmlDocument. Drops, context-menu additions and connection changes all write
 * the whole diagram back through SaveDocument, which passes the XML to the presenter for the
 * container. Screen names and which screens still exist come from the presenter, and
 * RefreshSymbols brings the symbols in line with them.
 */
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
using Solvovo.Foundations.FoundationFramework;


namespace Solvovo.Foundations.Modules.DocumentModule
{
/// <summary>
/// A diagram view of one app flow container, which the workspace shows as a document.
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
private ContextMenuStrip contextMenu1;
/// <summary>
/// True while LoadDocument rebuilds the model, so the connection events raised by its own link
/// additions do not save a half-built diagram.
/// </summary>
private bool _loading;

public AppFlowDocument(AppFlowDocumentContainer container)
{
InitializeComponent();
_container = container;
Text = container.Name;
}

///<summary>The name of the flow (its file name without the extension).</summary>
public string DocumentName
{
get { return _container.Name; }
// Keeps the folder and the old extension and swaps only the name: a FullPath of C:\a\flow.xml with
// value "main" becomes C:\a\main.xml. With a null FilePath the result is a bare file name, so a
// later file save asks for a path.
set { _container.FullPath = System.IO.Path.Combine(_container.FilePath ?? "", value + System.IO.Path.GetExtension(_container.FullPath)); }
}

public string DocumentNamePlusExt
{
get { return _container.DocumentNamePlusExt; }
}

private void diagram1_DragEnter(object sender, DragEventArgs e)
{
// Only screen containers and toolbox DragDropData are accepted; any other data leaves Effect at
// None, and the drop is refused.
if (e.Data.GetDataPresent(typeof(DragDropData)) || e.Data.GetDataPresent(typeof(ScreenDocumentContainer)))
e.Effect = DragDropEffects.Copy;
}

private void EventSink_PropertyChanged(Syncfusion.Windows.Forms.Diagram.PropertyChangedEventArgs e)
{
_presenter.PropertyChanged(e);
}

///<summary>Presenter associated with this view.</summary>
[CreateNew]
public AppFlowDocumentPresenter Presenter
{
// Injected as a new presenter, and linked back to this view. It must be set before OnLoad, which
// calls it.
set { _presenter = value; _presenter.View = this; }
}

protected override void OnLoad(EventArgs e)
{
base.OnLoad(e);
// OnViewReady fetches the context service, which RefreshSymbols at the end of LoadDocument needs
// through GetScreen, so it has to run first.
_presenter.OnViewReady();
if (_container.XmlDocument != null)
LoadDocument(_container.XmlDocument);
}

// A link drawn or removed between screens is kept in the container's XML at once.
private void EventSink_ConnectionsChanged(CollectionExEventArgs e)
{
// Saves into the container only; nothing is written to disk here.
if (!_loading)
SaveDocument(false, false);
}

private void diagram1_SelectionChanged(object sender, CollectionExEventArgs e)
{
OnSelectionChanged(e);
}

// Double-clicking a screen opens it.
private void EventSink_NodeDoubleClick(NodeMouseEventArgs e)
{
// Other symbols are ignored, and OpenScreen does nothing for a screen that has been removed.
if (e.Node is ScreenSymbol)
_presenter.OpenScreen(((ScreenSymbol)e.Node).Id);
}

// The context menu offers the screens not yet in the flow, a new screen and the connector tool.
private void contextMenu1_Opening(object sender, CancelEventArgs e)
{
contextMenu1.Items.Clear();
System.Drawing.PointF at = diagram1.PointToClient(Control.MousePosition);
// Maps the mouse to model coordinates: a client point of (100,50) in a view scrolled to origin
// (200,0) becomes (300,50). The point is captured when the menu opens and used later by the items'
// delegates.
at = new System.Drawing.PointF(at.X + diagram1.View.Origin.X, at.Y + diagram1.View.Origin.Y);
foreach (ScreenDocumentContainer screen in _presenter.GetScreens())
if (FindScreenSymbol(screen.Id) == null)
{
// A copy per iteration, so each item's delegate adds its own screen whatever the language version
// does with the foreach variable.
ScreenDocumentContainer chosen = screen;
contextMenu1.Items.Add(screen.Name, null, delegate { _presenter.AddScreen(chosen, at); SaveDocument(false, false); });
}
contextMenu1.Items.Add("New Screen", null, delegate { _presenter.AddScreen(null, at); SaveDocument(false, false); });
// Arms connector drawing; the finished line raises ConnectionsChanged, and that saves the flow.
contextMenu1.Items.Add("Connect", null, delegate { diagram1.Controller.ActivateTool("LineTool"); });
}

private ScreenSymbol FindScreenSymbol(Guid id)
{
foreach (Node node in model1.Nodes)
if (node is ScreenSymbol && ((ScreenSymbol)node).Id == id)
return (ScreenSymbol)node;
// Null when no screen symbol has the id.
return null;
}

///<summary>Drops the symbols of removed screens and relabels the others.</summary>
public void RefreshSymbols()
{
// Iterates over a copy because RemoveChild changes model1.Nodes during the loop.
foreach (Node node in new System.Collections.Generic.List<Node>(model1.Nodes))
{
ScreenSymbol symbol = node as ScreenSymbol;
if (symbol == null)
continue;
ScreenDocumentContainer screen = _presenter.GetScreen(symbol.Id);
if (screen == null)
model1.RemoveChild(symbol);
else if (symbol.LabelText != screen.Name)
symbol.LabelText = screen.Name;
}
}

///<summary>
/// Invokes the event handlers registered for the 'Selection Changed' event.
///</summary>
///<param name="e">An object that contains the event data.</param>
[EventHandlerPriority(true)]
protected void OnSelectionChanged(CollectionExEventArgs e)
{
System.EventHandler<CollectionExEventArgs> handler = SelectedNodeChanged;
if (handler != null)
handler(this, e);
}

private void diagram1_DragDrop(object sender, DragEventArgs e)
{
System.Drawing.Point point = diagram1.PointToClient(new System.Drawing.Point(e.X, e.Y));
// Drop coordinates arrive in screen space. They are made client-relative, then shifted by the view
// origin, which is truncated to whole pixels.
point.Offset((int)diagram1.View.Origin.X, (int)diagram1.View.Origin.Y);
ScreenDocumentContainer screen = e.Data.GetData(typeof(ScreenDocumentContainer)) as ScreenDocumentContainer;
DragDropData data = e.Data.GetData(typeof(DragDropData)) as DragDropData;
// The count shows whether the presenter really added a node. AddScreen returns early for a screen
// already shown, and AddNewNode returns early for a non-toolbox node. Only a new node, taken to be
// the last one, is moved to the drop point and saved.
int count = model1.Nodes.Count;
if (screen != null)
_presenter.AddScreen(screen, point);
else if (data != null)
_presenter.AddNewNode(data);
if (model1.Nodes.Count > count)
{
model1.Nodes[model1.Nodes.Count - 1].PinPoint = point;
SaveDocument(false, false);
}
}

// Save the current Appflow document: the symbols (kind, id, label, place) and the links between
// them go to the container; toFileSystem also writes them to the flow's file.
public void SaveDocument(bool showDialog, bool toFileSystem)
{
// Each save builds a new AppFlow document: a Screen or Flow element with Id, Label, X and Y for
// each toolbox symbol, and a Link for each connector with toolbox symbols at both ends. Any other
// node is left out.
XmlDocument xml = new XmlDocument();
XmlElement root = xml.CreateElement("AppFlow");
xml.AppendChild(root);
foreach (Node node in model1.Nodes)
{
IToolboxSymbol symbol = node as IToolboxSymbol;
ConnectorBase link = node as ConnectorBase;
XmlElement element = null;
if (symbol != null)
{
element = xml.CreateElement(node is ScreenSymbol ? "Screen" : "Flow");
element.SetAttribute("Id", symbol.Id.ToString());
element.SetAttribute("Label", symbol.LabelText);
// Written in the invariant culture so the float.Parse calls in LoadDocument read the same number
// in any locale, e.g. "12.5" and not "12,5".
element.SetAttribute("X", node.PinPoint.X.ToString(System.Globalization.CultureInfo.InvariantCulture));
element.SetAttribute("Y", node.PinPoint.Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
}
else if (link != null && link.FromNode is IToolboxSymbol && link.ToNode is IToolboxSymbol)
{
element = xml.CreateElement("Link");
element.SetAttribute("From", ((IToolboxSymbol)link.FromNode).Id.ToString());
element.SetAttribute("To", ((IToolboxSymbol)link.ToNode).Id.ToString());
}
if (element != null)
root.AppendChild(element);
}
// The container always gets the XML, even when the file dialog below is cancelled.
_presenter.SaveXml(xml, _container.Id);
if (toFileSystem)
{
string path = _container.FullPath;
// The dialog appears when the caller asks for it, or when FullPath has no folder part, e.g. a bare
// "main.xml".
if (showDialog || string.IsNullOrEmpty(System.IO.Path.GetDirectoryName(path)))
using (SaveFileDialog dialog = new SaveFileDialog())
{
dialog.FileName = _container.DocumentNamePlusExt;
if (dialog.ShowDialog() != DialogResult.OK)
return;
path = _container.FullPath = dialog.FileName;
}
xml.Save(path);
}
}

// Load the current Appflow document from a saved XML file
public void LoadDocument(System.Xml.XmlDocument xmlDoc)
{
// Links resolve only against Screen or Flow elements that come earlier in the file; a Link naming
// an unknown id is skipped.
_loading = true;
model1.Nodes.Clear();
System.Collections.Generic.Dictionary<string, Node> byId = new System.Collections.Generic.Dictionary<string, Node>();
System.Globalization.CultureInfo invariant = System.Globalization.CultureInfo.InvariantCulture;
foreach (XmlElement element in xmlDoc.DocumentElement.ChildNodes)
{
if (element.Name == "Link")
{
Node from, to;
if (!byId.TryGetValue(element.GetAttribute("From"), out from) || !byId.TryGetValue(element.GetAttribute("To"), out to))
continue;
LineConnector link = new LineConnector(from.PinPoint, to.PinPoint);
from.CentralPort.TryConnect(link.TailEndPoint);
// The connector's tail goes on the From node and its head on the To node, so the saved direction
// is kept.
to.CentralPort.TryConnect(link.HeadEndPoint);
model1.AppendChild(link);
continue;
}
// Any element other than Link or Screen becomes a flow symbol.
Node node = element.Name == "Screen" ? (Node)new ScreenSymbol() : new AppFlowSymbol();
IToolboxSymbol symbol = (IToolboxSymbol)node;
symbol.Id = new Guid(element.GetAttribute("Id"));
if (node is AppFlowSymbol)
symbol.SelectedObject = new Solvovo.Foundations.FoundationBlocks.Thing(element.GetAttribute("Label"));
symbol.LabelText = element.GetAttribute("Label");
node.PinPoint = new System.Drawing.PointF(float.Parse(element.GetAttribute("X"), invariant), float.Parse(element.GetAttribute("Y"), invariant));
// Keyed by the raw Id attribute. With duplicate ids both symbols are added, but links attach to
// the later one.
byId[element.GetAttribute("Id")] = node;
model1.AppendChild(node);
}
_loading = false;
// Runs after the flag is cleared. It drops the symbols of screens that have been removed and
// relabels screens renamed since the save.
RefreshSymbols();
}

public Syncfusion.Windows.Forms.Diagram.Controls.Diagram Diagram
{
get { return diagram1; }
}

protected override void Dispose(bool disposing)
{
// The diagram, model and context menu were created on components, so they are disposed with it.
if (disposing && (components != null))
{
components.Dispose();
}
base.Dispose(disposing);
}

/// <summary>
/// The "-" item keeps the menu from being empty before Opening clears and rebuilds it. Selection
/// changes are forwarded through a delegate because SelectionList.Changed has its own handler
/// signature.
/// </summary>
private void InitializeComponent()
{
this.components = new System.ComponentModel.Container();
this.diagram1 = new Syncfusion.Windows.Forms.Diagram.Controls.Diagram(this.components);
this.model1 = new Syncfusion.Windows.Forms.Diagram.Model(this.components);
this.contextMenu1 = new ContextMenuStrip(this.components);
this.SuspendLayout();
this.contextMenu1.Items.Add("-");
this.contextMenu1.Opening += new CancelEventHandler(this.contextMenu1_Opening);
this.model1.EventSink.PropertyChanged += new Syncfusion.Windows.Forms.Diagram.PropertyChangedEventHandler(this.EventSink_PropertyChanged);
this.model1.EventSink.ConnectionsChanged += new CollectionExEventHandler(this.EventSink_ConnectionsChanged);
this.model1.EventSink.NodeDoubleClick += new NodeMouseEventHandler(this.EventSink_NodeDoubleClick);
this.diagram1.AllowDrop = true;
this.diagram1.Dock = DockStyle.Fill;
this.diagram1.Model = this.model1;
this.diagram1.Name = "diagram1";
this.diagram1.ContextMenuStrip = this.contextMenu1;
this.diagram1.View.SelectionList.Changed += delegate(CollectionExEventArgs e) { this.diagram1_SelectionChanged(this.diagram1, e); };
this.diagram1.DragEnter += new DragEventHandler(this.diagram1_DragEnter);
this.diagram1.DragDrop += new DragEventHandler(this.diagram1_DragDrop);
this.Controls.Add(this.diagram1);
this.Name = "AppFlowDocument";
this.Size = new System.Drawing.Size(640, 480);
this.ResumeLayout(false);
}

}
}
