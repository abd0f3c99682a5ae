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
            FileInfo _fileInfo = new FileInfo(FullPath);
        }

        #region INameable Members

        public string Name
        {
            get {
                    FileInfo _fileInfo = new FileInfo(FullPath);
                    string _docName;

                    _docName = _fileInfo.Name.Split('.')[0];

                    return _docName;
                }
            set {}
        }

        public string DocumentNamePlusExt
        {
            get
            {
                FileInfo _fileInfo = new FileInfo(FullPath);
                string _docNamePlusExt;
                _docNamePlusExt = _fileInfo.Name;
                return _docNamePlusExt;
            }
        }

        public string FilePath
        {
            get
            {
                FileInfo _fileInfo = new FileInfo(FullPath);
                string _filePath;
                _filePath = _fileInfo.DirectoryName;
                return _filePath;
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
