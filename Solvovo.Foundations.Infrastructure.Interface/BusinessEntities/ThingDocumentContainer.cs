using System;
using System.Xml;
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Infrastructure.Interface.BusinessEntities
{
    public class ThingDocumentContainer : IIdentifyable, INameable, IDocumentContainer
    {
        private Guid _id;
        XmlDocument _xmlDocument;

        private string _name;

        public ThingDocumentContainer(string name)
        {
            _name = name;
        }

        #region INameable Members

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        #endregion

        #region IIdentifyable Members

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        #endregion

        public override string ToString()
        {
            return this._name;
        }

        #region IDocumentContainer Members

        public XmlDocument XmlDocument
        {
            get { return _xmlDocument; }
            set { _xmlDocument = value; }
        }

        #endregion
    }
}
