using System;
using System.Collections.Generic;

namespace Solvovo.Foundations.Utilities.General
{
    /// <summary>
    /// Holds FileListSummaries for different product classes.
    /// </summary>
    /// <typeparam name="T">Any given product class.</typeparam>
    public class FileDictionary<T> : IDictionary<T, FileListSummary<string>>
    {
        /// <summary>
        /// Keys follow the Dictionary rules: a null key throws and a duplicate key passed to Add
        /// throws.
        /// </summary>
        private Dictionary<T, FileListSummary<string>> _files = new Dictionary<T, FileListSummary<string>>();

        /// <summary>
        /// Accessor for the dictionary of FileListSummaries.
        /// </summary>
        public Dictionary<T, FileListSummary<string>> Files
        {
            get { return _files; }
        }

        /// <summary>
        /// Index into the dictionary for new additions.
        /// </summary>
        /// <param name="key">The type of the Summary.</param>
        /// <returns>The FileListSummary for that type.</returns>
        public FileListSummary<string> this[T key]
        {
            get
            {
                // Throws KeyNotFoundException for a missing key; use TryGetValue to probe, while
                // the setter adds or replaces.
                return _files[key];
            }
            set
            {
                _files[key] = value;
            }
        }

        /// <summary>
        /// The total count of files in all the sub File Lists held by this summary.
        /// </summary>
        public int FileCount
        {
            get
            {
                int count = 0;
                foreach (var item in _files)
                {
                    // Counts file entries, not distinct paths, so a file added twice, for instance
                    // through Merge, is counted twice.
                    count += item.Value.Files.Count;
                }
                return count;
            }
        }

        /// <summary>
        /// Returns true iff any of the sub file lists have errors.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                foreach (var item in _files)
                {
                    if (item.Value.HasErrors)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Adds a new file list to the dictionary.
        /// </summary>
        /// <param name="key">The generically specified key.</param>
        /// <param name="fileList">The FileListSummary describing the specified type.</param>
        public void Add(T key, FileListSummary<string> fileList)
        {
            _files.Add(key, fileList);
        }

        /// <summary>
        /// Builds a List of error messages that comes from all the sub FileListSummaries.
        /// </summary>
        /// <returns>That list we just built.</returns>
        public List<string> GetErrors()
        {
            List<string> retVal = new List<string>();
            foreach (var fileSummary in _files)
            {
                if (fileSummary.Value.HasErrors)
                {
                    // Messages are concatenated in dictionary order with no de-duplication across
                    // keys, so one message under two keys appears twice.
                    retVal.AddRange(fileSummary.Value.GetErrors());
                }
            }
            return retVal;
        }

        #region IDictionary<T,FileListSummary<string>> Members

        public bool ContainsKey(T key)
        {
            return _files.ContainsKey(key);
        }

        public ICollection<T> Keys
        {
            get { return _files.Keys; }
        }

        public bool Remove(T key)
        {
            return _files.Remove(key);
        }

        public bool TryGetValue(T key, out FileListSummary<string> value)
        {
            return _files.TryGetValue(key, out value);
        }

        public ICollection<FileListSummary<string>> Values
        {
            get { return _files.Values; }
        }

        #endregion

        #region ICollection<KeyValuePair<T,FileListSummary<string>>> Members

        /// <summary>
        /// These members forward to the explicit interface of Dictionary, so pair Contains and
        /// Remove match on the value as well as the key.
        /// </summary>
        public void Add(KeyValuePair<T, FileListSummary<string>> item)
        {
            ((IDictionary<T, FileListSummary<string>>)_files).Add(item);
        }

        public void Clear()
        {
            _files.Clear();
        }

        public bool Contains(KeyValuePair<T, FileListSummary<string>> item)
        {
            return ((IDictionary<T, FileListSummary<string>>)_files).Contains(item);
        }

        public void CopyTo(KeyValuePair<T, FileListSummary<string>>[] array, int arrayIndex)
        {
            ((IDictionary<T, FileListSummary<string>>)_files).CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _files.Count; }
        }

        public bool IsReadOnly
        {
            get { return ((ICollection<KeyValuePair<T, FileListSummary<string>>>)_files).IsReadOnly; }
        }

        public bool Remove(KeyValuePair<T, FileListSummary<string>> item)
        {
            return ((IDictionary<T, FileListSummary<string>>)_files).Remove(item);
        }

        #endregion

        #region IEnumerable<KeyValuePair<T,FileListSummary<string>>> Members

        public IEnumerator<KeyValuePair<T, FileListSummary<string>>> GetEnumerator()
        {
            return ((IDictionary<T, FileListSummary<string>>)_files).GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IDictionary<T, FileListSummary<string>>)_files).GetEnumerator();
        }

        #endregion


        /// <summary>
        /// Merges the two dictionaries together. Appends the other contents to keys already present and adds the rest.
        /// </summary>
        /// <param name="otherDictionary">Which dictionary to merge into this one.</param>
        public void Merge(FileDictionary<T> otherDictionary)
        {
            // Keys new to this dictionary take the other dictionary's summary object itself, not a
            // copy, so later changes through either dictionary show in both.
            foreach(var keyValuePair in otherDictionary._files)
            {
                if(_files.ContainsKey(keyValuePair.Key))
                {
                    // Existing keys keep this summary and its tag; the other side's errors are
                    // de-duplicated and its files are appended as they are.
                    _files[keyValuePair.Key].Append(keyValuePair.Value);
                }
                else
                {
                    _files.Add(keyValuePair.Key, keyValuePair.Value);
                }
            }
        }
    }
}
