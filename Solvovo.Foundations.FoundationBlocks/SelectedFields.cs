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
        /// An empty selection rooted at the Thing (which may be null until one is chosen).
        /// </summary>
        public SelectedFields(Thing rootThing)
        {
            _rootThing = rootThing;
            _rootThingFields = new SortedList<int, Scalar>();
            _relatedThings = new SortedList<int, SelectedField>();
            _rootThingEnumerations = new List<Relation>();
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
        /// Adds a selection of related fields at the sort order; a sort order already taken throws
        /// ArgumentException.
        /// </summary>
        public void Add(SelectedField selectedField, int sortOrder)
        {
            _relatedThings.Add(sortOrder, selectedField);
        }

        /// <summary>
        /// The selections of related fields in sort order (a new list); setting it replaces them,
        /// the list index becoming the sort order.
        /// </summary>
        public List<SelectedField> SelectedFieldsList 
        {
            get
            {
                return new List<SelectedField>(_relatedThings.Values);
            }
            set
            {
                _relatedThings.Clear();
                if (value != null)
                    for (int i = 0; i < value.Count; i++)
                        _relatedThings.Add(i, value[i]);
            }
        }

        /// <summary>
        /// True when there is a selection of related fields.
        /// </summary>
        public bool HasChildren
        {
            get 
            {
                return _relatedThings.Count > 0;
            }
        }
    }
}
