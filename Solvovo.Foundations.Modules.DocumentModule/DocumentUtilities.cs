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
// every path of relations leading out of the thing, each path no longer than maxDepth and
// never coming back to a Thing already on it
List<List<Relation>> trees = new List<List<Relation>>();
List<Relation> path = relationshipTreeList ?? new List<Relation>();
if (path.Count >= maxDepth)
return trees;
foreach (Relation relation in GetRelations(thing))
{
Thing child = relation.ChildThing;
if (child == null || (path.Count > 0 ? path[0].ParentThing : thing).Id == child.Id || path.Exists(delegate(Relation r) { return r.ChildThing.Id == child.Id; }))
continue;
List<Relation> next = new List<Relation>(path);
next.Add(relation);
trees.Add(next);
trees.AddRange(BuildRelationshipTree(child, next, maxDepth));
}
return trees;
}

///<summary>
/// Follows a connection change on a diagram of Thing symbols: a line drawn from one Thing to
/// another becomes a relation with its connector, a removed connector takes its relation away
/// from both Things. Returns the parent Thing changed, or null.
///</summary>
public static Thing ChangeRelationship(CollectionExEventArgs e)
{
ConnectorBase connector = e.Element as ConnectorBase;
if (connector == null)
return null;
if (e.ChangeType == CollectionExChangeType.Insert && !(connector is RelationConnector))
{
ThingSymbol parent = connector.FromNode as ThingSymbol;
ThingSymbol child = connector.ToNode as ThingSymbol;
Model model = connector.Root;
model.RemoveChild(connector);
if (parent == null || child == null || parent.Thing == null || child.Thing == null)
return null;
Relation relation = parent.Thing.AddRelatedThing(child.Thing, child.Thing.Name, RelationType.OneToMany, true);
if (relation == null)
return null;
model.AppendChild(ConnectTwoThingSymbols(parent, child, relation));
return parent.Thing;
}
if (e.ChangeType == CollectionExChangeType.Remove && connector is RelationConnector)
{
Relation relation = ((RelationConnector)connector).Relation;
relation.ParentThing.RemoveThingRelation(relation.ChildThing);
relation.ChildThing.RemoveThingRelation(relation.ParentThing);
return relation.ParentThing;
}
return null;
}

///<summary>
/// The relations a Thing owns (the inverse many-to-one sides are drawn by their owners).
///</summary>
public static List<Relation> GetRelations(Thing thing)
{
List<Relation> relations = new List<Relation>();
if (thing == null || thing.GetAllRelatedThings() == null)
return relations;
foreach (Relation relation in thing.GetAllRelatedThings())
if (relation.RelationType != RelationType.ManyToOne && relation.ParentThing != null && relation.ParentThing.Id == thing.Id && relation.ChildThing != null)
relations.Add(relation);
return relations;
}

///<summary>
/// True when the relation still exists and the symbols of both its Things are in symbols.
///</summary>
public static bool IsShown(Relation relation, Dictionary<System.Guid, ThingSymbol> symbols)
{
return relation != null && relation.ParentThing != null && relation.ChildThing != null
&& symbols.ContainsKey(relation.ParentThing.Id) && symbols.ContainsKey(relation.ChildThing.Id)
&& GetRelations(relation.ParentThing).Contains(relation);
}


// Function to create a connector between two thing symbols using
// the passed relation for thing symbol placement
public static RelationConnector ConnectTwoThingSymbols(ThingSymbol parentThingSymbol, ThingSymbol childThingSymbol, Relation relation)
{
return new RelationConnector(parentThingSymbol, childThingSymbol, relation);
}

// Function to create a connector between two thing symbols
// when the pin point is handed in specifically
public static RelationConnector ConnectTwoThingSymbols(ThingSymbol parentThingSymbol, ThingSymbol childThingSymbol, Relation relation, PointF pinPoint)
{
// the child symbol is placed at the pin point
childThingSymbol.PinPoint = pinPoint;
return ConnectTwoThingSymbols(parentThingSymbol, childThingSymbol, relation);
}


/// <summary>
/// contextService is passed by ref, so the method may replace the caller's reference. Callers must
/// pass an assignable variable, not a property.
/// </summary>
public static void CreateThingViewFromRelationshipTree(List<Relation> relationshipTree, ref IContextService contextService)
{
// the root Thing on the left, each further level of related Things in a column to its right
if (relationshipTree == null || relationshipTree.Count == 0)
return;
Thing root = relationshipTree[0].ParentThing;
ThingDocumentContainer container = contextService.AddThingView(root.Name + "View");
Model model = new Model();
Dictionary<System.Guid, ThingSymbol> symbols = new Dictionary<System.Guid, ThingSymbol>();
Dictionary<System.Guid, int> levels = new Dictionary<System.Guid, int>();
List<int> rows = new List<int>();
System.Func<Thing, int, ThingSymbol> place = delegate(Thing thing, int level)
{
ThingSymbol symbol;
if (symbols.TryGetValue(thing.Id, out symbol))
return symbol;
while (rows.Count <= level)
rows.Add(0);
symbol = Solvovo.Foundations.Persisters.Helpers.MakeThingSymbolFromThing(thing) ?? new ThingSymbol();
symbol.Thing = thing;
symbol.LabelText = thing.Name;
symbol.PinPoint = new PointF(80 + level * 160, 80 + rows[level]++ * 120);
symbols[thing.Id] = symbol;
levels[thing.Id] = level;
model.AppendChild(symbol);
return symbol;
};
place(root, 0);
foreach (Relation relation in relationshipTree)
{
ThingSymbol parent = place(relation.ParentThing, 0);
ThingSymbol child = place(relation.ChildThing, levels[relation.ParentThing.Id] + 1);
model.AppendChild(ConnectTwoThingSymbols(parent, child, relation));
}
Solvovo.Foundations.Persisters.DocumentPersister.Persist(container, model.Nodes, false, false, contextService);
}

///<summary>
/// This is a static utility that creates all of the Thing Views
/// once a domain with all its relationships has been loaded
///</summary>
public static void CreateArbitraryLevelThingViews(Domain newDomain, int maxDepth, ref IContextService contextService)
{
// one view per Thing that has relations, holding every relation reached within maxDepth
foreach (Thing thing in newDomain.Things)
{
List<Relation> relations = new List<Relation>();
foreach (List<Relation> path in BuildRelationshipTree(thing, null, maxDepth))
if (!relations.Contains(path[path.Count - 1]))
relations.Add(path[path.Count - 1]);
CreateThingViewFromRelationshipTree(relations, ref contextService);
}
}


} // class
} // namespace
