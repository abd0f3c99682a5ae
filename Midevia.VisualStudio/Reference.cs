/*
 * Holds a reference string with an optional hint path; both are set only through the constructors.
 */
namespace Midevia.VisualStudio
{
    class Reference
    {
        private string _reference;
        private string _hintPath;

        /// <summary>
        /// The hint path defaults to an empty string.
        /// </summary>
        public Reference(string reference):
            this(reference, string.Empty)
        { }

        public Reference(string reference, string hintPath)
        {
            _reference = reference;
            _hintPath = hintPath;
        }

        public string ReferenceString { get { return _reference; } }

        public string HintPath { get { return _hintPath; } }
    }
}
