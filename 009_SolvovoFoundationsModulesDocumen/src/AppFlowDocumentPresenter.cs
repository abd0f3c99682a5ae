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

/// <summary>
/// A public parameterless constructor is needed so ObjectBuilder can create this presenter for the
/// view's [CreateNew] property.
/// </summary>
public AppFlowDocumentPresenter()
{
}

///<summary>
/// On View ready, set the view's title bar.
///</summary>
public override void OnViewReady()
{
}

///<summary>
/// Upon view closing, do nothing.
///</summary>
public void OnCloseView()
{
}

public void PropertyChanged(PropertyChangedEventArgs e)
{
}

public void SaveXml(XmlDocument xmlDoc, Guid id)
{
}

public void AddNewNode(DragDropData data)
{
}

} // class
} // namespace
