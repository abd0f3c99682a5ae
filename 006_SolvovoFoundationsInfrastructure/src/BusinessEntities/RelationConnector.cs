using Syncfusion.Windows.Forms.Diagram;
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Infrastructure.Interface.BusinessEntities
{
    /// <summary>
    /// The connector drawn on a thing view between the symbols of the two Things of a relation.
    /// </summary>
    public class RelationConnector : Node
    {
        private Relation _relation;
        private ThingSymbol _parentThingSymbol;
        private ThingSymbol _childThingSymbol;

        public RelationConnector(ThingSymbol parentThingSymbol, ThingSymbol childThingSymbol, Relation relation)
        {
            _parentThingSymbol = parentThingSymbol;
            _childThingSymbol = childThingSymbol;
            _relation = relation;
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
