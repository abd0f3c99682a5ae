using System.ComponentModel;
using System.Windows.Forms;

namespace Solvovo.Foundations.Infrastructure.Interface.BusinessEntities
{
    /// <summary>
    /// The open application: its file and folder, and the documents its symbols ask to open.
    /// </summary>
    public class AppSpace
    {
        private static AppSpace _current;
        private string _appSpacePath;
        private string _fullPath;
        private readonly AppSpaceContext _applicationContext = new AppSpaceContext();

        public AppSpace(string fullPath)
        {
            FullPath = fullPath;
            _current = this;
        }

        /// <summary>
        /// The application file.
        /// </summary>
        public string FullPath
        {
            get { return _fullPath; }
            set
            {
                _fullPath = value;
                string folder = string.IsNullOrEmpty(value) ? null : System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(value));
                _appSpacePath = folder == null ? null : folder.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// The folder of the application file, with a trailing separator.
        /// </summary>
        public string AppSpacePath
        {
            get { return _appSpacePath; }
        }

        public AppSpaceContext ApplicationContext
        {
            get { return _applicationContext; }
        }

        /// <summary>
        /// The application open in the program that holds the container (an unsaved one when none
        /// was opened yet).
        /// </summary>
        public static AppSpace GetForContainer(Control container)
        {
            return _current ?? new AppSpace(null);
        }
    }

    public class AppSpaceContext
    {
        private readonly AppSpaceWorkItem _rootWorkItem = new AppSpaceWorkItem();

        public AppSpaceWorkItem RootWorkItem
        {
            get { return _rootWorkItem; }
        }
    }

    public class AppSpaceWorkItem
    {
        private readonly BindingList<string> _documents = new BindingList<string>();

        /// <summary>
        /// The kinds of document asked to open; a listener opens each one as it is added.
        /// </summary>
        public BindingList<string> Documents
        {
            get { return _documents; }
        }
    }
}
