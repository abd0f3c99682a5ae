using System.Collections.Generic;

namespace Solvovo.Foundations.FoundationBlocks
{
    /// <summary>
    /// One link in a chain of field selections that follows relations from a parent Thing to a
    /// child Thing.
    /// </summary>
    public class SelectedField
    {
        private SelectedField _child;
        private SelectedField _parent;
        private Thing _thing;
        private SortedList<int, Scalar> _thingScalars;
        private List<Relation> _enumerations;
        private Relation _relation;

        /// <summary>
        /// The fields selected from a Thing reached through the relation: its child Thing unless
        /// a Thing is given. The scalar and enumeration collections start empty.
        /// </summary>
        public SelectedField(Relation relation)
            : this(relation, relation != null ? relation.ChildThing : null)
        {
        }

        public SelectedField(Relation relation, Thing thing)
        {          
            _relation = relation;
            _thing = thing;
            _thingScalars = new SortedList<int, Scalar>();
            _enumerations = new List<Relation>();
        }


        /// <summary>
        /// Private setters mean only this class can relink Child and Parent.
        /// </summary>
        public SelectedField Child
        {
            get { return _child; }
            private set { _child = value; }
        }

        public SelectedField Parent
        {
            get { return _parent; }
            private set { _parent = value; }
        }

        public Thing Thing
        {
            get { return _thing; }
        }

        public Relation Relation
        {
            get { return _relation; }
        }

        /// <summary>
        /// True only when Child is non-null; a node has at most one child.
        /// </summary>
        public bool HasChildren
        {
            get { return _child != null; }
        }

        /// <summary>
        /// Keyed by sort order, so fields come out in ascending order, and adding a duplicate key
        /// throws ArgumentException.
        /// </summary>
        public SortedList<int,Scalar> ScalarFields
        {
            get { return _thingScalars; }
        }

        public List<Relation> Enumerations
        {
            get { return _enumerations; }
        }
      
        /// <summary>
        /// Links the field as the next one down the chain.
        /// </summary>
        public void AddChildSelectedField(SelectedField childSelectedField)
        {
            Child = childSelectedField;
            childSelectedField.Parent = this;
        }


        /// <summary>
        /// The number of links from this one to the end of the chain (1 without a child).
        /// </summary>
        public int Length
        {
            get 
            {
                return _child == null ? 1 : 1 + _child.Length;
            }
        }
    }
}
