using System;
using System.Xml;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;

namespace Solvovo.Foundations.Modules.DocumentModule
{
    /// <summary>
    /// A document of the tabbed document area: a diagram that can be saved and printed.
    /// </summary>
    public interface IDocument
    {
        Diagram Diagram { get; }
        event EventHandler<CollectionExEventArgs> SelectedNodeChanged;
        void SaveDocument(bool showDialog, bool toFileSystem);
    }

    public interface IDomainDocument : IDocument
    {
        string DocumentName { get; set; }
        Guid Id { get; }
        void LoadDocument(XmlDocument xmlDoc);
        /// <summary>
        /// Redraws the Things and relations of the application.
        /// </summary>
        void RefreshSymbols();
    }

    public interface IAppFlowDocument : IDocument
    {
        string DocumentName { get; set; }
        string DocumentNamePlusExt { get; }
        void LoadDocument(XmlDocument xmlDoc);
        /// <summary>
        /// Drops the symbols of removed screens and relabels the others.
        /// </summary>
        void RefreshSymbols();
    }
}
