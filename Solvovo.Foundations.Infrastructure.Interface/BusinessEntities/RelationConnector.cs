/*
 * Draws a relation between two Things as a line from the parent symbol's pin point to the child
 * symbol's. The line is connected to both symbols' central ports so it stays attached to them. The
 * relation type is marked with an arrowhead at the tail for many-to-many or a circle at the head
 * for one-to-one.
 */
using Syncfusion.Windows.Forms.Diagram;
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Infrastructure.Interface.BusinessEntities
{
    /// <summary>
    /// The connector drawn on a thing view between the symbols of the two Things of a relation,
    /// from the parent's symbol to the child's.
    /// </summary>
    public class RelationConnector : LineConnector
    {
        private Relation _relation;
        private ThingSymbol _parentThingSymbol;
        private ThingSymbol _childThingSymbol;

        public RelationConnector(ThingSymbol parentThingSymbol, ThingSymbol childThingSymbol, Relation relation)
            : base(parentThingSymbol.PinPoint, childThingSymbol.PinPoint)
        {
            _parentThingSymbol = parentThingSymbol;
            _childThingSymbol = childThingSymbol;
            _relation = relation;
            // The tail end sits on the parent and the head on the child, matching the start and
            // end points passed to the base constructor.
            parentThingSymbol.CentralPort.TryConnect(TailEndPoint);
            childThingSymbol.CentralPort.TryConnect(HeadEndPoint);
            // A null relation or any other relation type leaves both decorators unchanged.
            if (relation != null && relation.RelationType == RelationType.ManyToMany)
                TailDecorator.DecoratorShape = DecoratorShape.Filled45Arrow;
            else if (relation != null && relation.RelationType == RelationType.OneToOne)
                HeadDecorator.DecoratorShape = DecoratorShape.Circle;
        }

        public Relation Relation
        {
            get { return _relation; }
        }

        public ThingSymbol ParentThingSymbol
        {
            get { return _parentThingSymbol; }
        }

        public ThingSymbol ChildThingSymbol
        {
            get { return _childThingSymbol; }
        }
    }
}
