/*
 * A link from a parent Thing to a child Thing, with a name, a RelationType and a nullable flag.
 * Identity is the Guid alone: Equals and GetHashCode use only the id, so two relations with the
 * same id are equal even if their ends differ. Setting Id reports the old id to both Things
 * through ChangeId.
 */
using System;

namespace Solvovo.Foundations.FoundationBlocks
{
    /// <summary>
    /// An edge between two Things, from the parent to the child, with its multiplicity.
    /// </summary>
    public class Relation : IBusinessObject, IIdentifyable, INameable
    {
        private Guid _id;
        private string _name;
        private Thing _parentThing;
        private Thing _childThing;
        private RelationType _relationType;
        private bool _nullable;

        public Relation()
        {
            // Every relation starts with a new id, including those built by the full constructor,
            // which runs this one first.
            _id = Guid.NewGuid();
        }

        public Relation(Thing parentThing, Thing childThing, string name, RelationType relationType, bool nullable)
            : this()
        {
            _parentThing = parentThing;
            _childThing = childThing;
            _name = name;
            _relationType = relationType;
            _nullable = nullable;
        }

        /// <summary>
        /// Setting it keeps the relation findable in both Things under the new Id.
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set
            {
                // The old id is kept so each Thing can find the entry stored under it; ChangeId
                // runs after _id changes, so the relation passed in already carries the new id.
                Guid oldId = _id;
                _id = value;
                if (_parentThing != null)
                    _parentThing.ChangeId(oldId, this);
                if (_childThing != null)
                    _childThing.ChangeId(oldId, this);
            }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Thing ParentThing
        {
            get { return _parentThing; }
            // Setting an end tells neither Thing; only the Id setter calls ChangeId.
            set { _parentThing = value; }
        }

        public Thing ChildThing
        {
            get { return _childThing; }
            set { _childThing = value; }
        }

        public RelationType RelationType
        {
            get { return _relationType; }
            set { _relationType = value; }
        }

        public bool Nullable
        {
            get { return _nullable; }
            set { _nullable = value; }
        }

        public override bool Equals(object obj)
        {
            Relation other = obj as Relation;
            return other != null && other._id == _id;
        }

        public override int GetHashCode()
        {
            return _id.GetHashCode();
        }

        public override string ToString()
        {
            // Null when no name was set.
            return _name;
        }
    }
}
