/*
 * Declares the view that ThingDocumentPresenter drives: loading saved symbols, redrawing Thing
 * symbols and relation connectors, and removing a relation's connectors.
 */
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Modules.DocumentModule
{
    public interface IThingDocument : IDocument
    {
        void CleanUpThings(Relation relation);
        void LoadDocument();
        void RefreshThingSymbols();
        void RefreshRelations();
        ThingDocumentContainer ThingDocumentContainer { get;}
    }
}
