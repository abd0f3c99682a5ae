using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Design;

namespace Solvovo.Foundations.FoundationBlocks
{
    /// <summary>
    /// An entity in the model, holding scalar fields and relations keyed by Guid.
    /// </summary>
    public class Thing : IBusinessObject, IIdentifyable, INameable
    {
        #region Data Members  
        private string _name;
        private ThingType _thingType;
        private Dictionary<Guid, Scalar> _scalars;        
        private Dictionary<Guid, Relation> _relatedThings;

        private Guid _id;
        #endregion

        #region Constructors
        public Thing()
            : this(null)
        {
        }

        /// <summary>
        /// Both constructor bodies are empty, so Name is null, ThingType is GenericType, Id is
        /// Guid.Empty and both dictionaries are null.
        /// </summary>
        public Thing(string name) 
        {
        }

        public Thing(string name, ThingType thingType)
        {   
        }
        #endregion

        #region Properties
        /// <summary>
        /// The fields in their order, as the Thing builder edits them.
        /// </summary>
        [Browsable(false)]
        public ElementList Elements
        {
            get { return new ElementList(this); }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(false)]
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public ThingType ThingType
        {
            get {  return _thingType; }
            set {  _thingType = value; }
        }

        /// <summary>
        /// Hidden from a PropertyGrid; returns the dictionary itself, so callers can change it.
        /// </summary>
        [Browsable(false)]
        public Dictionary<Guid, Scalar> ScalarFields
        {
            get
            {
                return this._scalars;
            }
        }

        /// <summary>
        /// Builds a new empty list on each call, whatever ScalarFields holds.
        /// </summary>
        [Browsable(false)]
        public List<string> ScalarFieldNames
        {
            get
            {
                List<string> temp = new List<string>();                
                return temp;
            }
        }

        public Dictionary<Guid, Relation> RelatedThings
        {
            get { return _relatedThings; }
        }

        /// <summary>
        /// Recomputed through GetKeys on every read, which returns null.
        /// </summary>
        public List<Scalar> Keys
        {
            get
            {
                return GetKeys();
            }
        }
        #endregion

        #region Methods

        internal void AddScalarField(Scalar scalar)
        {            
        }

        /// <summary>
        /// The lookup and add methods below return null and record nothing, for any name or Guid.
        /// </summary>
        public List<Scalar> GetScalarFields()
        {
            return null;
        }

        public Scalar GetScalar(string scalarName)
        {
            return null;
        }

        public Scalar GetScalarOrNull(string scalarName)
        {
            return null;
        }

        public Scalar GetScalar(Guid guid)
        {
            return null;
        }

        public Relation AddRelatedThing(Thing childThing, string relationName, RelationType relationType, bool nullable)
        {
            return null;
        }

        public List<Relation> GetAllRelatedThings()
        {
            return null;
        }

        public void RemoveThingRelation(Thing otherThing)
        {            
        }
        
        /// <summary>
        /// True whatever validation the scalars carry.
        /// </summary>
        public bool HasValidation
        {
            get
            {
                return true;
            }
        }
        #endregion

        public void CleanUpRelatedThings()
        {
        }


        public void AddKey(Scalar key)
        {
        }

        private List<Scalar> GetKeys()
        {
            return null;
        }

        /// <summary>
        /// False whatever keys are held.
        /// </summary>
        public bool MultipleKeys
        {
            get 
            {
                return false;
            }
        }

        public override String ToString()
        {
            return "";
        }

        /// <summary>
        /// Returns false even for the same instance, and GetHashCode is always 0, so collections
        /// never find a Thing by equality.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            return false;
        }

        public override Int32 GetHashCode()
        {
            return 0;
        }

        private static Boolean ListEqual<T>(List<T> list1, List<T> list2)
        {
            return false;
        }
    }
}
