using System.Collections.Generic;

namespace Solvovo.Foundations.FoundationBlocks
{
    /// <summary>
    /// The field selection rooted at one Thing: its own scalars, its enumeration relations and
    /// related selections by sort order.
    /// </summary>
    public class SelectedFields
    {
        private Thing _rootThing;
        private SortedList<int, Scalar> _rootThingFields;
        private SortedList<int, SelectedField> _relatedThings;
        private List<Relation> _rootThingEnumerations;


        /// <summary>
        /// The body is empty, so RootThing and every collection stay null.
        /// </summary>
        public SelectedFields(Thing rootThing)
        {
        }

        public Thing RootThing
        {
            get { return _rootThing; }
        }

        public SortedList<int, Scalar> RootThingScalarFields
        {
            get { return _rootThingFields; }
        }


        public List<Relation> RootThingEnumerations
        {
            get { return _rootThingEnumerations; }
        }

        /// <summary>
        /// The body is empty and nothing is stored.
        /// </summary>
        public void Add(SelectedField selectedField, int sortOrder)
        {
        }

        /// <summary>
        /// The getter returns null and the setter discards its value.
        /// </summary>
        public List<SelectedField> SelectedFieldsList 
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// False whatever has been added.
        /// </summary>
        public bool HasChildren
        {
            get 
            {
                return false;
            }
        }
    }
}
