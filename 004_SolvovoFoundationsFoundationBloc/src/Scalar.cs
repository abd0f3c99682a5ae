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
        /// Constructor bodies here are empty, so name, type, parent and size stay at defaults until
        /// set through properties.
        /// </summary>
        public Scalar(string name, ScalarType scalarType)
        {          
        }

        public Scalar(Thing parentThing, string name, ScalarType scalarType)
        {           
        }

        public Scalar(Thing parentThing, string name, ScalarType scalarType, Size scalarSize)
        {        
        }

        public Scalar(Thing parentThing, string name, ScalarType scalarType, int xSize)
        {
        }

        public Scalar(Thing parentThing, string name, ScalarType scalarType, int xSize, int ySize)
        {
        }

        /// <summary>
        /// Browsable(false) hides the id from a PropertyGrid; it stays Guid.Empty until assigned.
        /// </summary>
        [Browsable(false)]
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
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
        /// Returns false for every ScalarType, including String and AnsiStringFixedLength.
        /// </summary>
        public static bool RequiresScalarSize(ScalarType scalarType)
        {
            return false;
        }

        /// <summary>
        /// Returns true whether or not Validations is null or empty.
        /// </summary>
        public bool HasValidation
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns false even for the same instance, so a Scalar never matches itself in Contains,
        /// IndexOf or Remove.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return false;
        }

        /// <summary>
        /// Every instance hashes to 0, so hashed collections put all Scalars in one bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override String ToString()
        {
            return "";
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
