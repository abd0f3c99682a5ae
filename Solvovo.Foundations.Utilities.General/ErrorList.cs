using System;
using System.Collections.Generic;
using System.Text;

namespace Solvovo.Foundations.Utilities.General
{
    /// <summary>
    /// Maintains a list of error messages, tagged with an identifier.
    /// </summary>
    /// <typeparam name="T">The class of the tag.</typeparam>
    public class ErrorList<T>
    {
        /// <summary>
        /// Messages are unique by ordinal string equality; insertion order is kept, and sorting
        /// happens only when the list is turned into text.
        /// </summary>
        private List<string> _errorMessages;

        private T _tag;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ErrorList()
        {
            _errorMessages = new List<string>(5);
        }

        /// <summary>
        /// Adds the new error message to the list, avoiding duplicates.
        /// </summary>
        /// <param name="errorMessage"></param>
        public void AddError(string errorMessage)
        {
            // Contains makes each add a linear scan, so appending n messages costs O(n squared); a
            // duplicate is dropped without any signal to the caller.
            if (!_errorMessages.Contains(errorMessage))
            {
                _errorMessages.Add(errorMessage);
            }
        }

        /// <summary>
        /// Gets or sets the Tag.
        /// </summary>
        public T Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// Returns the list of errors.
        /// </summary>
        /// <returns></returns>
        public List<string> GetErrors()
        {
            // Returns a copy, so callers can change the result without touching this list.
            return new List<string>(_errorMessages);
        }

        /// <summary>
        /// Reports whether or not the contents has any errors.
        /// </summary>
        public bool HasErrors
        {
            get { return _errorMessages.Count > 0; }
        }

        /// <summary>
        /// Appends the contents from the new list to this errorList.
        /// </summary>
        /// <param name="newErrorList"></param>
        public void Append(ErrorList<T> newErrorList)
        {
            // Goes through GetErrors, so the other list's messages are copied before iteration and
            // appending a list to itself adds nothing new.
            Append(newErrorList.GetErrors());
        }

        /// <summary>
        /// Appends the contents from the new list to this errorList.
        /// </summary>
        /// <param name="newErrorList"></param>
        public void Append(List<string> newErrorList)
        {
            foreach (string error in newErrorList)
            {
                AddError(error);
            }
        }

        /// <summary>
        /// Override the equals method to do a full apples to apples comparison.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (GetType() != obj.GetType()) return false;

            ErrorList<T> other = (ErrorList<T>)obj;

            // Tags must match by Object.Equals; two null tags count as equal.
            if (!Object.Equals(_tag, other._tag)) return false;

            // Checks containment both ways, so order is ignored and equality means the two lists
            // hold the same set of messages.
            foreach (var item in other._errorMessages)
            {
                if (!this._errorMessages.Contains(item))
                    return false;
            }

            foreach (var item in this._errorMessages)
            {
                if (!other._errorMessages.Contains(item))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Override the get hash code to allow this to be compared to another.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash is taken from the sorted text, so lists that are equal in any order give
            // the same hash.
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// Override the ToString to give a general representation of this, and to print the error list.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            List<string> sorted = new List<string>(_errorMessages.ToArray());

            sorted.Sort();

            StringBuilder sb = new StringBuilder();
            // An untagged list gives an empty first line, so GetHashCode works for it too.
            sb.AppendLine(_tag?.ToString());
            foreach (var item in sorted)
            {
                sb.AppendLine(item);
            }
            return sb.ToString();
        }
    }
}
