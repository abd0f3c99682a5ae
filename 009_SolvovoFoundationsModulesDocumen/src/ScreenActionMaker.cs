using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Infrastructure.Interface.Services;
using Solvovo.Foundations.DataInterrogator;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.Resources;
using Solvovo.Foundations.Actions.Wizards.Factory;
using Solvovo.Foundations.Actions.Wizards;

namespace Solvovo.Foundations.Modules.DocumentModule
{    
    /// <summary>
    /// Static helper; its caches live for the whole application domain and are shared by every
    /// caller.
    /// </summary>
    public static class ScreenActionMaker
    {

        private static Dictionary<Thing, ScreenDocumentContainer> gridScreens;
        private static Dictionary<Thing, ScreenDocumentContainer> createScreens;
                      

        /// <summary>
        /// The dictionaries are created once here so the static members are never null before the
        /// first call to Create.
        /// </summary>
        static ScreenActionMaker()
        {            
            gridScreens = new Dictionary<Thing, ScreenDocumentContainer>();            
            createScreens = new Dictionary<Thing, ScreenDocumentContainer>();
        }

        /// <summary>
        /// Builds grid and create screen actions using the given context service.
        /// </summary>
        public static void Create(IContextService contextService)
        {

        }


        private static void LoadScreens(IContextService contextService)
        {

        }

        /// <summary>
        /// Currently returns null, so callers must handle a missing action.
        /// </summary>
        private static FoundationAction GetGridAction(Thing thing, IContextService contextService)
        {
            return null;
        }
        private static FoundationAction GetCreateAction(Thing thing, IContextService contextService)
        {
            return null;
        }

        /// <summary>
        /// Returns the matching Thing, or null when the container is not a grid screen.
        /// </summary>
        private static Thing IsGridScreen(ScreenDocumentContainer container, IContextService contextService)
        {
            return null;
        }

        /// <summary>
        /// Returns the matching Thing, or null when the container is not a create screen.
        /// </summary>
        private static Thing IsCreateScreen(ScreenDocumentContainer container, IContextService contextService)
        {
            return null;
        }
    }
}
