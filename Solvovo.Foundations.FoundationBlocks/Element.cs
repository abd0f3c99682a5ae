using System;
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks.ExtensionMethods;

namespace Solvovo.Foundations.FoundationBlocks
{
    /// <summary>
    /// A field of a Thing as the Thing builder edits it: a view on one Scalar.
    /// </summary>
    public class Element
    {
        private readonly Scalar _scalar;

        public Element(Scalar scalar)
        {
            _scalar = scalar;
        }

        public Scalar Scalar
        {
            get { return _scalar; }
        }

        public string Name
        {
            get { return _scalar.Name; }
            set { _scalar.Name = value; }
        }

        public ScalarType Type
        {
            get { return _scalar.ScalarType; }
            set { _scalar.ScalarType = value; }
        }

        public string Description
        {
            get { return _scalar.ToDetailedString(); }
        }

        public int Size
        {
            get { return _scalar.ScalarSize.X; }
            set { _scalar.ScalarSize = new Scalar.Size(value, _scalar.ScalarSize.Y); }
        }
    }

    /// <summary>
    /// The fields of a Thing in their order, as the Thing builder edits them.
    /// </summary>
    public class ElementList
    {
        private readonly Thing _thing;
        private readonly List<Element> _elements = new List<Element>();

        public ElementList(Thing thing)
        {
            _thing = thing;
            foreach (Scalar scalar in thing.GetScalarFields())
                _elements.Add(new Element(scalar));
        }

        public int Count
        {
            get { return _elements.Count; }
        }

        public Element this[int index]
        {
            get { return _elements[index]; }
        }

        /// <summary>
        /// Moves a field to another place and keeps the Thing's fields in the new order.
        /// </summary>
        public void MoveRow(int fromRow, int toRow)
        {
            Element element = _elements[fromRow];
            _elements.RemoveAt(fromRow);
            _elements.Insert(Math.Min(toRow, _elements.Count), element);
            _thing.ScalarFields.Clear();
            foreach (Element e in _elements)
                _thing.ScalarFields.Add(e.Scalar.Id, e.Scalar);
        }
    }
}
