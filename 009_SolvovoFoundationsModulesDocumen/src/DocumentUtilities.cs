using System.Collections.Generic;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Utilities;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.FoundationBlocks;
using Microsoft.Practices.CompositeUI.EventBroker;
using Solvovo.Foundations.Infrastructure.Interface.Constants;
using System.Drawing;

namespace Solvovo.Foundations.Modules.DocumentModule
{
///<summary>
/// This static class contains a couple of methods that are 
/// useful to many of the workitems and their controllers
///</summary>
public static class DocumentUtilities
{
///<summary>
/// Utility to create the collapsed and expanded tree structures
/// Precondition: this thing is not null
///</summary>
public static List<List<Relation>> BuildRelationshipTree(Thing thing, List<Relation> relationshipTreeList, int maxDepth)
{
return null;
}


// Function to create a connector between two thing symbols using
// the passed relation for thing symbol placement
public static RelationConnector ConnectTwoThingSymbols(ThingSymbol parentThingSymbol, ThingSymbol childThingSymbol, Relation relation)
{
return null;
}

// Function to create a connector between two thing symbols
// when the pin point is handed in specifically
public static RelationConnector ConnectTwoThingSymbols(ThingSymbol parentThingSymbol, ThingSymbol childThingSymbol, Relation relation, PointF pinPoint)
{
return null;
}


/// <summary>
/// contextService is passed by ref, so the method may replace the caller's reference. Callers must
/// pass an assignable variable, not a property.
/// </summary>
public static void CreateThingViewFromRelationshipTree(List<Relation> relationshipTree, ref IContextService contextService)
{
}

///<summary>
/// This is a static utility that creates all of the Thing Views
/// once a domain with all its relationships has been loaded
///</summary>
public static void CreateArbitraryLevelThingViews(Domain newDomain, int maxDepth, ref IContextService contextService)
{
}


} // class
} // namespace
