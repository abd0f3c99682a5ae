/*
 * Describes files to render and keeps them in a list keyed by file name. RenderFileTypeList holds
 * RenderDataType<RenderFileType> entries and finds them by exact file name. It ignores an Add
 * whose name is already present, so names stay unique and the first entry wins.
 */
using System.Collections.Generic;
using System.Collections;

namespace Solvovo.Foundations.Utilities.General
{
    /// <summary>
    /// RenderData describes basically how to render a given file and what to put in it.
    /// </summary>
    /// <typeparam name="T">The kind of file to render, usually RenderFileType.</typeparam>
    public class RenderDataType<T>
    {
        string _fileName;

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        string _code;

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        T _fileType;

        public T FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }

        string _class;

        public string Class
        {
            get { return _class; }
            set { _class = value; }
        }

        /// <summary>
        /// Leaves all fields at their defaults: null strings, and None when T is RenderFileType.
        /// </summary>
        public RenderDataType()
        { 
        
        }
    
        /// <summary>
        /// Class stays null until set through its property.
        /// </summary>
        public RenderDataType(string fileName,string code,T fileType)
        {
            _fileName = fileName;
            _code = code;
            _fileType = fileType;
        }
    }

    /// <summary>
    /// This class is an easy way to track which types of files one wants to build.
    /// </summary>
    public class RenderFileTypeList : IEnumerable
    {
        List<RenderDataType<RenderFileType>> _renderDataTypes;

        public RenderFileTypeList()
        {
            _renderDataTypes = new List<RenderDataType<RenderFileType>>();
        }

        /// <summary>
        /// Returns the first entry whose FileName equals fileName by case-sensitive string
        /// equality, or null when none matches; there is no setter.
        /// </summary>
        public RenderDataType<RenderFileType> this[string fileName]
        {
            get
            {
                return _renderDataTypes.Find(delegate(RenderDataType<RenderFileType> renderDataType)
                {
                    return (renderDataType.FileName == fileName);
                });
            }
        }

        public bool Contains(string fileName)
        {
            return _renderDataTypes.Exists(delegate(RenderDataType<RenderFileType> renderDataType)
            {
                return (renderDataType.FileName == fileName);
            });
        }

        /// <summary>
        /// A duplicate name is dropped silently, so adding "a.cs" a second time keeps the first
        /// entry's Code and FileType.
        /// </summary>
        public void Add(RenderDataType<RenderFileType> renderDataType)
        {
            if (!Contains(renderDataType.FileName))
            {
                _renderDataTypes.Add(renderDataType);
            }
        }

        #region IEnumerable Members

        /// <summary>
        /// Only the non-generic enumerator is exposed, so foreach over this list yields object
        /// items in insertion order.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _renderDataTypes.GetEnumerator();
        }

        #endregion
    }
}
