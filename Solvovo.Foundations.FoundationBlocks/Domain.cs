using System;
using System.Collections.Generic;

namespace Solvovo.Foundations.FoundationBlocks
{
    /// <summary>
    /// The model of an application: all of its Things.
    /// </summary>
    public class Domain
    {
        private string _name;
        private List<Thing> _things = new List<Thing>();

        public Domain()
        {
        }

        public Domain(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<Thing> Things
        {
            get { return _things; }
            set { _things = value ?? new List<Thing>(); }
        }

        /// <summary>
        /// The Thing with the given id, or null.
        /// </summary>
        public Thing GetThing(Guid id)
        {
            return _things.Find(delegate(Thing t) { return t.Id == id; });
        }
    }
}
