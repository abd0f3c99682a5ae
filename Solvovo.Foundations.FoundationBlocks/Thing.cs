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
        /// A Thing with a new Id and no scalars or relations; ThingType is GenericType unless given.
        /// </summary>
        public Thing(string name) 
            : this(name, ThingType.GenericType)
        {
        }

        public Thing(string name, ThingType thingType)
        {   
            _name = name;
            _thingType = thingType;
            _scalars = new Dictionary<Guid, Scalar>();
            _relatedThings = new Dictionary<Guid, Relation>();
            _id = Guid.NewGuid();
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
        /// The names of the scalars, in their order (a new list on each call).
        /// </summary>
        [Browsable(false)]
        public List<string> ScalarFieldNames
        {
            get
            {
                List<string> names = new List<string>();                
                foreach (Scalar scalar in _scalars.Values)
                    names.Add(scalar.Name);
                return names;
            }
        }

        public Dictionary<Guid, Relation> RelatedThings
        {
            get { return _relatedThings; }
        }

        /// <summary>
        /// The key scalars in their order, recomputed through GetKeys on every read.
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

        /// <summary>
        /// Keeps the scalar by its Id (the Scalar constructors call this) and makes this Thing its parent.
        /// </summary>
        internal void AddScalarField(Scalar scalar)
        {            
            scalar.ParentThing = this;
            _scalars[scalar.Id] = scalar;
        }

        /// <summary>
        /// Called when a scalar or relation this Thing holds gets another Id (as when it is loaded
        /// from a file): it is kept under the new Id, in the same place.
        /// </summary>
        internal void ChangeId(Guid oldId, Scalar scalar)
        {
            _scalars = ReKey(_scalars, oldId, scalar.Id);
        }

        internal void ChangeId(Guid oldId, Relation relation)
        {
            _relatedThings = ReKey(_relatedThings, oldId, relation.Id);
        }

        private static Dictionary<Guid, T> ReKey<T>(Dictionary<Guid, T> items, Guid oldId, Guid newId)
        {
            if (!items.ContainsKey(oldId) || oldId == newId)
                return items;
            Dictionary<Guid, T> result = new Dictionary<Guid, T>();
            foreach (KeyValuePair<Guid, T> pair in items)
                result[pair.Key == oldId ? newId : pair.Key] = pair.Value;
            return result;
        }

        /// <summary>
        /// The scalars in their order (a new list).
        /// </summary>
        public List<Scalar> GetScalarFields()
        {
            return new List<Scalar>(_scalars.Values);
        }

        /// <summary>
        /// The scalar of that name; throws ArgumentException when there is none (see GetScalarOrNull).
        /// </summary>
        public Scalar GetScalar(string scalarName)
        {
            Scalar scalar = GetScalarOrNull(scalarName);
            if (scalar == null)
                throw new ArgumentException("Thing '" + _name + "' has no scalar named '" + scalarName + "'.", "scalarName");
            return scalar;
        }

        public Scalar GetScalarOrNull(string scalarName)
        {
            foreach (Scalar scalar in _scalars.Values)
                if (scalar.Name == scalarName)
                    return scalar;
            return null;
        }

        /// <summary>
        /// The scalar with that Id, or null.
        /// </summary>
        public Scalar GetScalar(Guid guid)
        {
            Scalar scalar;
            _scalars.TryGetValue(guid, out scalar);
            return scalar;
        }

        /// <summary>
        /// Relates this Thing (the parent) to childThing. The relation is kept by both Things under
        /// its Id, so either end finds it.
        /// </summary>
        public Relation AddRelatedThing(Thing childThing, string relationName, RelationType relationType, bool nullable)
        {
            Relation relation = new Relation(this, childThing, relationName, relationType, nullable);
            _relatedThings[relation.Id] = relation;
            childThing._relatedThings[relation.Id] = relation;
            return relation;
        }

        /// <summary>
        /// The relations this Thing takes part in, at either end (a new list).
        /// </summary>
        public List<Relation> GetAllRelatedThings()
        {
            return new List<Relation>(_relatedThings.Values);
        }

        /// <summary>
        /// Removes every relation between this Thing and otherThing from both of them.
        /// </summary>
        public void RemoveThingRelation(Thing otherThing)
        {            
            foreach (Relation relation in GetAllRelatedThings())
            {
                if (Equals(GenericUtils.GetRelatedThing(this, relation), otherThing))
                {
                    _relatedThings.Remove(relation.Id);
                    otherThing._relatedThings.Remove(relation.Id);
                }
            }
        }
        
        /// <summary>
        /// True when any scalar carries a validation.
        /// </summary>
        public bool HasValidation
        {
            get
            {
                foreach (Scalar scalar in _scalars.Values)
                    if (scalar.HasValidation)
                        return true;
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Detaches this Thing from every Thing it is related to (both ends forget the relations);
        /// used when the Thing is removed.
        /// </summary>
        public void CleanUpRelatedThings()
        {
            foreach (Relation relation in GetAllRelatedThings())
            {
                Thing other = GenericUtils.GetRelatedThing(this, relation);
                if (other != null)
                    other._relatedThings.Remove(relation.Id);
                _relatedThings.Remove(relation.Id);
            }
        }


        /// <summary>
        /// Marks the scalar as a key, adding it to this Thing's scalars when it is not there.
        /// </summary>
        public void AddKey(Scalar key)
        {
            key.Key = true;
            if (!_scalars.ContainsKey(key.Id))
                AddScalarField(key);
        }

        private List<Scalar> GetKeys()
        {
            List<Scalar> keys = new List<Scalar>();
            foreach (Scalar scalar in _scalars.Values)
                if (scalar.Key)
                    keys.Add(scalar);
            return keys;
        }

        /// <summary>
        /// True when more than one scalar is a key.
        /// </summary>
        public bool MultipleKeys
        {
            get 
            {
                return GetKeys().Count > 1;
            }
        }

        public override String ToString()
        {
            return _name;
        }

        /// <summary>
        /// Things are equal when their Ids are, so a Thing loaded again from a file equals the one
        /// saved; GetHashCode follows the Id.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            Thing other = obj as Thing;
            return other != null && other._id == _id;
        }

        public override Int32 GetHashCode()
        {
            return _id.GetHashCode();
        }

        private static Boolean ListEqual<T>(List<T> list1, List<T> list2)
        {
            if (list1 == null || list2 == null)
                return list1 == list2;
            if (list1.Count != list2.Count)
                return false;
            for (int i = 0; i < list1.Count; i++)
                if (!Equals(list1[i], list2[i]))
                    return false;
            return true;
        }
    }
}
