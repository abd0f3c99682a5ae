using System;
using System.Xml;
using System.Xml.XPath;
using Syncfusion.Windows.Forms.Diagram;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Infrastructure.Interface.Constants;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.DataInterrogator;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;

namespace Solvovo.Foundations.Modules.DocumentModule
{
/// <summary>
/// The presenter depends on the IAppFlowDocument interface, not on the concrete control, so any
/// view implementing it can be attached.
/// </summary>
public class AppFlowDocumentPresenter : Presenter<IAppFlowDocument>
{
///<summary>
/// Dummy field to allow an application to hang an event
/// called 'RefreshNeeded' off of this Presenter. Event publication
/// is an integral component of the Composite Application Block.
///</summary>
[EventPublication(EventTopicNames.RefreshNeeded)]
public event System.EventHandler<System.EventArgs> RefreshNeeded;

///<summary>
/// Context service variable
///</summary>
IContextService _contextService;

///<summary>Counts the symbols dropped from the toolbox, for their default names.</summary>
int _count;

///<summary>Asks for a screen of the flow to be opened.</summary>
[EventPublication(EventTopicNames.CreateScreenDocument)]
public event System.EventHandler<EventArgs<ScreenDocumentContainer>> CreateScreenDocument;

/// <summary>
/// A public parameterless constructor is needed so ObjectBuilder can create this presenter for the
/// view's [CreateNew] property.
/// </summary>
public AppFlowDocumentPresenter()
{
}

///<summary>
/// On View ready, take the context service from the WorkItem.
///</summary>
public override void OnViewReady()
{
OnViewSet();
}

///<summary>Takes the context service from the WorkItem as soon as the view is joined.</summary>
protected override void OnViewSet()
{
if (WorkItem != null)
_contextService = WorkItem.Services.Get<IContextService>();
}

public System.Collections.Generic.List<ScreenDocumentContainer> GetScreens()
{
return _contextService.ScreenList;
}

///<summary>The screen with the id, or null once it is removed.</summary>
public ScreenDocumentContainer GetScreen(Guid id)
{
ScreenDocumentContainer screen;
return _contextService.Screens.TryGetValue(id, out screen) ? screen : null;
}

///<summary>Puts a screen (a new one when null) on the flow at the point, once.</summary>
public void AddScreen(ScreenDocumentContainer screen, System.Drawing.PointF point)
{
if (screen == null)
screen = _contextService.AddScreen();
foreach (Node node in View.Diagram.Model.Nodes)
if (node is ScreenSymbol && ((ScreenSymbol)node).Id == screen.Id)
return;
ScreenSymbol symbol = new ScreenSymbol();
symbol.Id = screen.Id;
symbol.LabelText = screen.Name;
symbol.PinPoint = point;
View.Diagram.Model.AppendChild(symbol);
OnRefreshNeeded(screen);
}

public void OpenScreen(Guid id)
{
ScreenDocumentContainer screen = GetScreen(id);
System.EventHandler<EventArgs<ScreenDocumentContainer>> handler = CreateScreenDocument;
if (screen != null && handler != null)
handler(this, new EventArgs<ScreenDocumentContainer>(screen));
}

[EventSubscription(EventTopicNames.RefreshNeeded, ThreadOption.UserInterface)]
public void OnRefreshNeeded(object sender, System.EventArgs e)
{
if (View != null)
View.RefreshSymbols();
}

private void OnRefreshNeeded(object data)
{
System.EventHandler<System.EventArgs> handler = RefreshNeeded;
if (handler != null)
handler(this, new EventArgs<object>(data));
}

///<summary>
/// Upon view closing, do nothing.
///</summary>
public void OnCloseView()
{
}

///<summary>A screen's new label renames the screen.</summary>
public void PropertyChanged(PropertyChangedEventArgs e)
{
ScreenSymbol symbol = e.NodeAffected != null ? e.NodeAffected.ParentGraph as ScreenSymbol : null;
ScreenDocumentContainer screen = symbol != null && e.PropertyName == "Text" ? GetScreen(symbol.Id) : null;
if (screen == null || screen.Name == (string)e.NewValue)
return;
screen.Name = (string)e.NewValue;
OnRefreshNeeded(screen);
}

public void SaveXml(XmlDocument xmlDoc, Guid id)
{
AppFlowDocumentContainer container;
if (_contextService.GetAppFlows().TryGetValue(id, out container))
container.XmlDocument = xmlDoc;
}

///<summary>A toolbox symbol dropped on the flow: a screen symbol makes a new screen.</summary>
public void AddNewNode(DragDropData data)
{
if (!(data.Node is Solvovo.Foundations.FoundationFramework.IToolboxSymbol))
return;
Node node = data.Node.Clone();
Solvovo.Foundations.FoundationFramework.IToolboxSymbol symbol = (Solvovo.Foundations.FoundationFramework.IToolboxSymbol)node;
symbol.InitializeObject(++_count);
if (node is ScreenSymbol)
{
ScreenDocumentContainer screen = _contextService.AddScreen();
symbol.Id = screen.Id;
symbol.LabelText = screen.Name;
OnRefreshNeeded(screen);
}
View.Diagram.Model.AppendChild(node);
}

} // class
} // namespace
