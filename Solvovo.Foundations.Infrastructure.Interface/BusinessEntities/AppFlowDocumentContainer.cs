using System;
using System.Xml;
using Solvovo.Foundations.FoundationBlocks;
using System.IO;

namespace Solvovo.Foundations.Infrastructure.Interface.BusinessEntities
{
    public class AppFlowDocumentContainer : IIdentifyable, INameable, IDocumentContainer
    {
        Guid _id;
        XmlDocument _xmlDocument;
        string _fullPath;

        public AppFlowDocumentContainer(string fullPath)
        {
            _fullPath = fullPath;
        }

        #region INameable Members

        public string Name
        {
            get {
                    FileInfo _fileInfo = new FileInfo(FullPath);
                    return _fileInfo.Name.Split('.')[0];
                }
            set {}
        }

        public string DocumentNamePlusExt
        {
            get
            {
                FileInfo _fileInfo = new FileInfo(FullPath);
                return _fileInfo.Name;
            }
        }

        public string FilePath
        {
            get
            {
                FileInfo _fileInfo = new FileInfo(FullPath);
                return _fileInfo.DirectoryName;
            }
        }
        #endregion

        public override string ToString()
        {
            return Name;
        }

        /*Set the FullPath property of the document when it is added and/or retreived*/
        public string FullPath
        {
            get { return _fullPath; }
            set { _fullPath = value; }
        }

        #region IIdentifyable Members

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        #endregion

        #region IDocumentContainer Members

        public XmlDocument XmlDocument
        {
            get { return _xmlDocument; }
            set { _xmlDocument = value; }
        }

        #endregion
    }
}
