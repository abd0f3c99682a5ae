using System;
using System.Xml;
using Solvovo.Foundations.FoundationBlocks;
using System.IO;

namespace Solvovo.Foundations.Infrastructure.Interface.BusinessEntities
{
    public class AppDocumentContainer : IIdentifyable, INameable, IDocumentContainer
    {
        Guid _id;
        //The actual document
        XmlDocument _xmlDocument;
        //The full path to the file
        string _fullPath;

        public AppDocumentContainer(string fullPath)
        {
            _fullPath = fullPath;
        }

        #region INameable Members

        public string Name
        {
            get
            {
                FileInfo _fileInfo = new FileInfo(FullPath);
                return _fileInfo.Name.Split('.')[0];
            }
            set { }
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
