/*
 * Pairs a FileInfo with its CompileType; FileListSummary stores these pairs, sorts them by full
 * name and compares them by name, access time and attributes.
 */
using System.IO;

namespace Solvovo.Foundations.Utilities.General
{
    public class FileInfoExt
    {
        CompileType _compileType;

        public CompileType CompileType
        {
            get { return _compileType; }
            set { _compileType = value; }
        }

        FileInfo _fileInfo;

        public FileInfo FileInfo
        {
            get { return _fileInfo; }
            set { _fileInfo = value; }
        }


        /// <summary>
        /// A null fileInfo makes FileListSummary's Equals and ToString throw once this is added
        /// there.
        /// </summary>
        public FileInfoExt(CompileType compileType,FileInfo fileInfo)
        {
            _compileType = compileType;
            _fileInfo = fileInfo;
        }
    }
}
