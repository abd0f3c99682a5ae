/*
 * Draws every Thing of the application with connectors for the relations between them. Symbols are
 * never stored: RefreshSymbols rebuilds them from the presenter's Things. Only their positions,
 * kept by Thing id, are remembered and saved. Drawing a line between two Things creates a relation
 * through the presenter, and removing a connector removes its relation. The _refreshing flag mutes
 * those events while the diagram is rebuilt.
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
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Resources;
using Solvovo.Foundations.Actions.Wizards.Factory;
using Solvovo.Foundations.DataInterrogator;
using Solvovo.Foundations.Actions.Contexts;


namespace Solvovo.Foundations.Modules.DocumentModule
{
[SmartPart]
public class DomainDocument : System.Windows.Forms.UserControl, IDomainDocument
{
///<summary>Handles event 'node selection changed'.</summary>
public event System.EventHandler<CollectionExEventArgs> SelectedNodeChanged;
private Guid _guid;

private DomainDocumentPresenter _presenter;
private System.ComponentModel.IContainer components;
private Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram1;
private Syncfusion.Windows.Forms.Diagram.Model model1;
private string _fullPath;
private PropertyGrid _grid;
/// <summary>
/// Positions by Thing id that outlive rebuilds. They come from LoadDocument, from the symbols just
/// before each rebuild, and from drops.
/// </summary>
private System.Collections.Generic.Dictionary<Guid, System.Drawing.PointF> _places = new System.Collections.Generic.Dictionary<Guid, System.Drawing.PointF>();
/// <summary>
/// True during RefreshSymbols, so that removing and re-adding symbols and connectors is not taken
/// as the user editing relations.
/// </summary>
private bool _refreshing;

public DomainDocument(string fullPath, Guid guid, PropertyGrid grid)
{
InitializeComponent();
_fullPath = fullPath;
_guid = guid;
_grid = grid;
Text = DocumentName;
}

///<summary>The name of the application file the domain belongs to.</summary>
public string DocumentName
{
get { return string.IsNullOrEmpty(_fullPath) ? "Domain" : System.IO.Path.GetFileNameWithoutExtension(_fullPath); }
// A null path gives just the new name; C:\apps\shop.aba with value "store" gives
// C:\apps\store.aba.
set { _fullPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(_fullPath ?? "") ?? "", value + System.IO.Path.GetExtension(_fullPath ?? "")); }
}

public Guid Id
{
get { return _guid; }
}

private void diagram1_DragEnter(object sender, DragEventArgs e)
{
if (e.Data.GetDataPresent(typeof(DragDropData)))
e.Effect = DragDropEffects.Copy;
}

private void EventSink_PropertyChanged(Syncfusion.Windows.Forms.Diagram.PropertyChangedEventArgs e)
{
if (!_refreshing)
_presenter.PropertyChanged(e);
}

///<summary>Presenter associated with this view.</summary>
[CreateNew]
public DomainDocumentPresenter Presenter
{
set { _presenter = value; _presenter.View = this; }
}

protected override void OnLoad(EventArgs e)
{
base.OnLoad(e);
_presenter.OnViewReady();
}

/// <summary>
/// Delete on a Thing symbol would take its connectors, and so its relations, with it while the
/// Thing stays in the domain: it is ignored. Delete on a connector still removes its relation.
/// </summary>
protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
{
// Returning true swallows the key. If any selected node is a Thing symbol, the whole Delete is
// ignored, including for connectors selected with it.
if (keyData == Keys.Delete)
foreach (Node node in diagram1.View.SelectionList)
if (node is ThingSymbol)
return true;
return base.ProcessCmdKey(ref msg, keyData);
}

// A line drawn between two Things relates them; a removed connector removes its relation.
private void EventSink_ConnectionsChanged(CollectionExEventArgs e)
{
if (!_refreshing)
_presenter.ChangeRelationship(e);
}

private void diagram1_SelectionChanged(object sender, CollectionExEventArgs e)
{
OnSelectionChanged(e);
}

///<summary>
/// Shows every Thing of the application (where it was placed, or in the next free place) with
/// its relations.
///</summary>
public void RefreshSymbols()
{
_refreshing = true;
// The finally block clears the flag even when the rebuild throws.
try
{
System.Collections.Generic.Dictionary<Guid, ThingSymbol> symbols = new System.Collections.Generic.Dictionary<Guid, ThingSymbol>();
// All nodes are removed, connectors included; each Thing symbol's position is saved first.
foreach (Node node in new System.Collections.Generic.List<Node>(model1.Nodes))
{
ThingSymbol symbol = node as ThingSymbol;
if (symbol != null)
_places[symbol.Thing.Id] = symbol.PinPoint;
model1.RemoveChild(node);
}
int index = 0;
foreach (Thing thing in _presenter.GetThings())
{
ThingSymbol symbol = new ThingSymbol();
symbol.Thing = thing;
symbol.LabelText = thing.Name;
System.Drawing.PointF place;
// A Thing with no stored position goes into a grid six wide, with cells 140 by 130. The index
// counts every Thing, so index 7 lands at (220,210).
symbol.PinPoint = _places.TryGetValue(thing.Id, out place) ? place : new System.Drawing.PointF(80 + (index % 6) * 140, 80 + (index / 6) * 130);
symbols[thing.Id] = symbol;
model1.AppendChild(symbol);
index++;
}
// Each relation is drawn once, from the side of its owner, and only when both of its Things have
// symbols.
foreach (ThingSymbol symbol in symbols.Values)
foreach (Relation relation in DocumentUtilities.GetRelations(symbol.Thing))
if (DocumentUtilities.IsShown(relation, symbols))
model1.AppendChild(DocumentUtilities.ConnectTwoThingSymbols(symbol, symbols[relation.ChildThing.Id], relation));
}
finally
{
_refreshing = false;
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
// The property grid shows the Thing of the first selected node when that node is a Thing symbol;
// otherwise it is cleared.
if (_grid != null)
_grid.SelectedObject = diagram1.View.SelectionList.Count > 0 && diagram1.View.SelectionList[0] is ThingSymbol ? ((ThingSymbol)diagram1.View.SelectionList[0]).Thing : null;
if (_presenter != null)
_presenter.SelectedNodeChanged(e);
}

private void diagram1_DragDrop(object sender, DragEventArgs e)
{
System.Drawing.Point point = diagram1.PointToClient(new System.Drawing.Point(e.X, e.Y));
point.Offset((int)diagram1.View.Origin.X, (int)diagram1.View.Origin.Y);
DragDropData data = e.Data.GetData(typeof(DragDropData)) as DragDropData;
// The presenter returns the added Thing, or null when nothing was added.
Thing thing = data != null ? _presenter.AddNewNode(data) : null;
if (thing == null)
return;
// The position is stored before the rebuild so the new symbol appears where it was dropped.
_places[thing.Id] = point;
RefreshSymbols();
}

// Save the current Domain document: the places of the Things.
public void SaveDocument(bool showDialog, bool toFileSystem)
{
// Stores only positions, under this document's id, in the presenter; showDialog and toFileSystem
// are not used.
XmlDocument xml = new XmlDocument();
XmlElement root = xml.CreateElement("Domain");
xml.AppendChild(root);
foreach (Node node in model1.Nodes)
{
ThingSymbol symbol = node as ThingSymbol;
if (symbol == null)
continue;
XmlElement element = xml.CreateElement("Thing");
element.SetAttribute("Id", symbol.Thing.Id.ToString());
element.SetAttribute("X", symbol.PinPoint.X.ToString(System.Globalization.CultureInfo.InvariantCulture));
element.SetAttribute("Y", symbol.PinPoint.Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
root.AppendChild(element);
}
_presenter.SaveXml(xml, _guid);
}

// Load the current Domain document from a saved XML file
public void LoadDocument(System.Xml.XmlDocument xmlDoc)
{
// A document not rooted at Domain is ignored. Stored positions are merged over the current ones,
// then the diagram is rebuilt.
if (xmlDoc != null && xmlDoc.DocumentElement != null && xmlDoc.DocumentElement.Name == "Domain")
foreach (XmlElement element in xmlDoc.DocumentElement.ChildNodes)
_places[new Guid(element.GetAttribute("Id"))] = new System.Drawing.PointF(
float.Parse(element.GetAttribute("X"), System.Globalization.CultureInfo.InvariantCulture),
float.Parse(element.GetAttribute("Y"), System.Globalization.CultureInfo.InvariantCulture));
RefreshSymbols();
}

public Syncfusion.Windows.Forms.Diagram.Controls.Diagram Diagram
{
get { return diagram1; }
}

protected override void Dispose(bool disposing)
{
if (disposing && (components != null))
{
components.Dispose();
}
base.Dispose(disposing);
}

/// <summary>
/// A right mouse-up arms connector drawing, so a drag with the left button then draws a relation.
/// </summary>
private void InitializeComponent()
{
this.components = new System.ComponentModel.Container();
this.diagram1 = new Syncfusion.Windows.Forms.Diagram.Controls.Diagram(this.components);
this.model1 = new Syncfusion.Windows.Forms.Diagram.Model(this.components);
this.SuspendLayout();
this.model1.EventSink.PropertyChanged += new Syncfusion.Windows.Forms.Diagram.PropertyChangedEventHandler(this.EventSink_PropertyChanged);
this.model1.EventSink.ConnectionsChanged += new CollectionExEventHandler(this.EventSink_ConnectionsChanged);
this.diagram1.AllowDrop = true;
this.diagram1.Dock = DockStyle.Fill;
this.diagram1.Model = this.model1;
this.diagram1.Name = "diagram1";
this.diagram1.View.SelectionList.Changed += delegate(CollectionExEventArgs e) { this.diagram1_SelectionChanged(this.diagram1, e); };
this.diagram1.DragEnter += new DragEventHandler(this.diagram1_DragEnter);
this.diagram1.DragDrop += new DragEventHandler(this.diagram1_DragDrop);
this.diagram1.MouseUp += delegate(object sender, MouseEventArgs e) { if (e.Button == MouseButtons.Right) this.diagram1.Controller.ActivateTool("LineTool"); };
this.Controls.Add(this.diagram1);
this.Name = "DomainDocument";
this.Size = new System.Drawing.Size(640, 480);
this.ResumeLayout(false);
}

}
}
