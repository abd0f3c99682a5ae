using System;
using System.Drawing.Design;
using System.Collections.Generic;
using System.ComponentModel;

namespace Solvovo.Foundations.FoundationBlocks
{
    /// <summary>
    /// A typed field of a Thing, which can be marked as key or nullable and can carry validation
    /// rules.
    /// </summary>
    public class Scalar : IBusinessObject, IIdentifyable, INameable
    {
        /// <summary>
        /// Private constant; no member shown here reads it.
        /// </summary>
        private const string Separator = "#:!$";

        private Thing _parentThing;
        private string _name;
        private ScalarType _scalarType;
        private Size _scalarSize;
        private bool _nullable;
        private bool _key;
        private Guid _id;
        private List<Validation> _validations;

        /// <summary>
        /// Each constructor gives the scalar a new Id and no validations; given a parent Thing, the
        /// scalar is added to that Thing's scalars. Without a size the size is 0.
        /// </summary>
        public Scalar(string name, ScalarType scalarType)
            : this(null, name, scalarType, new Size(0))
        {          
        }

        public Scalar(Thing parentThing, string name, ScalarType scalarType)
            : this(parentThing, name, scalarType, new Size(0))
        {           
        }

        public Scalar(Thing parentThing, string name, ScalarType scalarType, Size scalarSize)
        {        
            _name = name;
            _scalarType = scalarType;
            _scalarSize = scalarSize;
            _id = Guid.NewGuid();
            _validations = new List<Validation>();
            if (parentThing != null)
                parentThing.AddScalarField(this);
        }

        public Scalar(Thing parentThing, string name, ScalarType scalarType, int xSize)
            : this(parentThing, name, scalarType, new Size(xSize))
        {
        }

        public Scalar(Thing parentThing, string name, ScalarType scalarType, int xSize, int ySize)
            : this(parentThing, name, scalarType, new Size(xSize, ySize))
        {
        }

        /// <summary>
        /// Browsable(false) hides the id from a PropertyGrid; each constructor gives a new one.
        /// </summary>
        [Browsable(false)]
        public Guid Id
        {
            get { return _id; }
            set
            {
                Guid oldId = _id;
                _id = value;
                if (_parentThing != null)
                    _parentThing.ChangeId(oldId, this);
            }
        }

        public Size ScalarSize
        {
            get { return _scalarSize; }
            set { _scalarSize = value; }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;                
            }
        }

        public ScalarType ScalarType
        {
            get { return _scalarType; }
            set { _scalarType = value; }
        }

        public Thing ParentThing
        {
            get { return _parentThing; }
            set { _parentThing = value; }
        }

        public bool Nullable
        {
            get { return _nullable; }
            set {_nullable = value; }
        }

        public bool Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public List<Validation> Validations
        {
            get 
            {                
                return _validations;
            }
            set
            {
                _validations = value;
            }
        }

        /// <summary>
        /// True for the types whose column takes a length: the variable and fixed length string
        /// types and Binary (the database scripts size AnsiString, Binary, String, NString and
        /// NAnsiString).
        /// </summary>
        public static bool RequiresScalarSize(ScalarType scalarType)
        {
            switch (scalarType)
            {
                case ScalarType.String:
                case ScalarType.StringFixedLength:
                case ScalarType.AnsiString:
                case ScalarType.AnsiStringFixedLength:
                case ScalarType.NString:
                case ScalarType.NAnsiString:
                case ScalarType.Binary:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True when the scalar carries at least one validation.
        /// </summary>
        public bool HasValidation
        {
            get
            {
                return _validations != null && _validations.Count > 0;
            }
        }

        /// <summary>
        /// Scalars are equal when their Ids are, so a Scalar loaded again from a file equals the
        /// one saved; GetHashCode follows the Id.
        /// </summary>
        public override bool Equals(Object obj)
        {
            Scalar other = obj as Scalar;
            return other != null && other._id == _id;
        }

        public override int GetHashCode()
        {
            return _id.GetHashCode();
        }

        public override String ToString()
        {
            return _name;
        }
               

        /// <summary>
        /// Field dimensions; the one-argument form sets Y to 0, e.g. new Size(50) is X=50, Y=0.
        /// </summary>
        public struct Size
        {
            public int X, Y;
            public Size(int inX)
            {
                X = inX;
                Y = 0;
            }

            public Size(int inX, int inY)
            {
                X = inX;
                Y = inY;
            }
        }
    }
}
