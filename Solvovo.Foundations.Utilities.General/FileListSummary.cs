using System;
using System.Collections.Generic;
using System.Text;

namespace Solvovo.Foundations.Utilities.General
{
    /// <summary>
    /// Holds a list of files and a list of errors associated with a given product class.
    /// </summary>
    /// <typeparam name="T">Identifies the class of product. Usually we use string, but it depends on your processor.</typeparam>
    public class FileListSummary<T>
    {
        /// <summary>
        /// Its tag identifies the product class; the caller supplies the list and this summary
        /// writes into it.
        /// </summary>
        private ErrorList<T> _errors;
        private List<FileInfoExt> _files;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="errors">A hollow error list, with only the tag set.</param>
        public FileListSummary(ErrorList<T> errors)
        {
            _errors = errors;
            _files = new List<FileInfoExt>();
        }

        /// <summary>
        /// Wrapper around errorlist.HasErrors.
        /// </summary>
        public bool HasErrors
        {
            get { return _errors.HasErrors; }
        }

        /// <summary>
        /// Wrapper around errorlist.GetErrors.
        /// </summary>
        /// <returns></returns>
        public List<string> GetErrors()
        {
            return _errors.GetErrors();
        }

        /// <summary>
        /// Accessor for _files.
        /// </summary>
        public List<FileInfoExt> Files
        {
            // Returns the live list, so changes made through it affect this summary directly.
            get { return _files; }
        }

        /// <summary>
        /// Appends all errors and files from one to this.
        /// </summary>
        /// <param name="newList">The other FileListSummary whose contents we want to add to this.</param>
        public void Append(FileListSummary<T> newList)
        {
            _errors.Append(newList.GetErrors());

            // Files are not de-duplicated, unlike errors.
            _files.AddRange(newList.Files);
        }

        /// <summary>
        /// Add a new file to the list.
        /// </summary>
        /// <param name="newFile"></param>
        public void AddFile(FileInfoExt newFile)
        {
            _files.Add(newFile);
        }

        /// <summary>
        /// Add a new error to the list.
        /// </summary>
        /// <param name="error"></param>
        public void AddError(string error)
        {
            _errors.AddError(error);
        }

        /// <summary>
        /// Overrides the Equals method on an apples to apples comparison.
        /// </summary>
        /// <param name="obj">Object to compare to.</param>
        /// <returns>Whether or not it is equal.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (GetType() != obj.GetType()) return false;

            FileListSummary<T> other = (FileListSummary<T>)obj;

            // Errors must match as sets, and so do the tags.
            if (!_errors.Equals(other._errors))
                return false;

            // Both must hold as many files; then each of the other's files must be present here.
            if (_files.Count != other._files.Count) return false;

            bool foundIt;
            foreach (FileInfoExt info in other.Files)
            {
                foundIt = false;

                foreach (FileInfoExt mine in this.Files)
                {
                    // Files match on full path, last access time and attributes; these values are
                    // cached on FileInfo and refreshed only by Refresh.
                    if (info.FileInfo.FullName == mine.FileInfo.FullName &&
                        info.FileInfo.LastAccessTime == mine.FileInfo.LastAccessTime &&
                        info.FileInfo.Attributes == mine.FileInfo.Attributes)
                    {
                        foundIt = true;
                        break;
                    }
                }

                if (!foundIt) return false;
            }

            return true;
        }

        /// <summary>
        /// Overridden based upon new definition of Equals above.
        /// </summary>
        /// <returns>The hash code of the string representation.</returns>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// ToString override to allow this class to be stringified for hash codes.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {            
            List<FileInfoExt> sorted = new List<FileInfoExt>(_files.ToArray());

            // Sorts by ordinal path so the text, and therefore the hash, does not depend on
            // insertion order.
            sorted.Sort(delegate(FileInfoExt x, FileInfoExt y)
            {
                return string.Compare(x.FileInfo.FullName, y.FileInfo.FullName, StringComparison.Ordinal);
            });

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(_errors.ToString());
            foreach (var item in sorted)
            {
                sb.AppendLine(item.FileInfo.ToString());
            }
            return sb.ToString();
        }
    }
}
