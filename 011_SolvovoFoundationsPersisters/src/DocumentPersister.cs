using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Diagram;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using System.Windows.Forms.Design;
using Solvovo.Foundations.Resources;

namespace Solvovo.Foundations.Persisters
{
    /// <summary>
    /// Loads and Persist documents into Xml
    /// </summary>
    public static class DocumentPersister
    {
        #region ThingDocumentContainer Persisting
        /// <summary>
        /// Nothing is written and no dialog is shown, whatever showDialog and toFileSystem say. The
        /// nodes collection is left as given.
        /// </summary>
        public static void Persist(ThingDocumentContainer docContainer, NodeCollection nodes, bool showDialog, bool toFileSystem, IContextService contextService)
        {
        }


        #region ThingDocumentContainer Loading

        public static ThingDocumentContainer LoadThingViewContainer(XmlNode node, IContextService contextService)
        {
			return null;
        }

        /// <summary>
        /// Returns null rather than an empty collection, so callers iterating the result must check
        /// for null first.
        /// </summary>
        public static NodeCollection LoadThingSymbols(ThingDocumentContainer docContainer, IContextService contextService)
        {
			return null;
        }

        /// <summary>
        /// Gives 0 for every node.
        /// </summary>
        private static float GetSymbolYAxisPoint(Node node)
        {
			return 0;
        }

        #endregion

        #endregion

        #region ActionDocumentContainer Persisting
        public static void Persist(ScreenDocumentContainer docContainer, NodeCollection nodes, bool showDialog, bool toFileSystem, IContextService contextService)
        {
        }

        #region ActionDocumentContainer Loading

        public static ScreenDocumentContainer LoadScreenDocumentContainer(XmlNode node, IContextService contextService)
        {
			return null;
        }


        public static NodeCollection LoadActionSymbols(ScreenDocumentContainer docContainer, IContextService contextService)
        {
			return null;
        }

        #endregion 

        #region Views
        #endregion
        #endregion

        #region AppSpace Persisting

        /// <summary>
        /// The file at fullPathToFile is neither created nor opened, and the path is not checked.
        /// </summary>
        public static void PersistAppSpace(string fullPathToFile, IContextService contextService)
        {
        }

        #endregion

        #region AppSpace Loading

        public static void LoadAppSpace(string fullPathToFile, IContextService contextService)
        {
        }
        #endregion

        #region Defaults
        /// <summary>
        /// All four overloads take reference types, so a call with a bare null literal is ambiguous
        /// and will not compile; cast the argument.
        /// </summary>
        public static void PersistDefaultSettings(List<string> hiddenToolTips)
        {
        }

        public static void PersistDefaultSettings(DatabaseContext databaseContext)
        {
        }

        public static void PersistDefaultSettings(BusinessObjectContext businessObjectContext)
        {
        }

        public static void PersistDefaultSettings(FoundationBlocks.Security.SecurityContext securityObjectContext)
        {
        }
        #endregion
    }
}
