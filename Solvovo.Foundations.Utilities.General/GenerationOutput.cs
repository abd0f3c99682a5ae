using System.Collections.Generic;

namespace Solvovo.Foundations.Utilities.General
{
    /// <summary>
    /// A convenient way to stream around the matrix.
    /// </summary>
    public class GenerationOutput
    {
        /// <summary>
        /// Holds references to the given collections without copying them.
        /// </summary>
        private FileDictionary<string> _files;
        private List<string> _errors;
        private bool _canceled;

        public GenerationOutput(FileDictionary<string> files,List<string> errors)
        {
            _files = files;
            _errors = errors;
        }

        public GenerationOutput(FileDictionary<string> files, List<string> errors, bool canceled)
            : this(files, errors)
        {
            _canceled = canceled;
        }

        /// <summary>
        /// True when the render was canceled before every foundation ran.
        /// </summary>
        public bool Canceled
        {
            get { return _canceled; }
        }

        public FileDictionary<string> Files
        {
            get { return _files; }
        }

        public List<string> Errors
        {
            get { return _errors; }
        }
    }
}
