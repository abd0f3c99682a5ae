/*
 * Declares what ScreenDocumentPresenter needs from its view: loading, redrawing action symbols and
 * the document's container.
 */
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;

namespace Solvovo.Foundations.Modules.DocumentModule
{
    public interface IScreenDocument : IDocument
    {
        void LoadDocument();

        void RefreshActionSymbols();
        ScreenDocumentContainer ScreenDocumentContainer { get;}
    }
}
