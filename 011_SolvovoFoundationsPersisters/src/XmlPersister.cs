using System;
using System.Xml;
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Security;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Resources;
using System.Reflection;
using System.Drawing;
using Solvovo.Foundations.FoundationBlocks.Interfaces;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;

namespace Solvovo.Foundations.Persisters
{
    /// <summary>
    /// Summary description for XmlPersister.
    /// </summary>
    public static class XmlPersister
    {
        #region Serialisation

        /// <summary>
        /// Persists a action to xml form
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public static XmlDocument Persist(FoundationAction action)
        {
            // Returns null for every action. The same holds for each Persist overload in this
            // region, so no result can be appended to a parent document without a null check.
            return null;
        }

        public static XmlDocument Persist(ActionAssemblyInfo assemblyInfo)
        {
            return null;
        }

        /// <summary>
        /// Persists a Thing object to xml, including its children
        /// </summary>
        /// <param name="thing"></param>
        public static XmlDocument Persist(Thing thing)
        {
            // The thing and its children are not walked; the result is null.
            return null;
        }

        public static XmlDocument Persist(Scalar scalar)
        {
            return null;
        }
        /// <summary>
        /// Persists a Scalar.ScalarSize to xml
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static XmlDocument Persist(Scalar.Size size)
        {
            return null;
        }

        public static XmlDocument Persist(Relation relation)
        {
            return null;
        }

        public static XmlDocument Persist(SelectedFields selectedFields)
        {
            return null;
        }

        /// <summary>
        /// Returns null for an empty list as well as a full one, so callers cannot tell the two
        /// apart from the result.
        /// </summary>
        public static XmlDocument Persist(List<DataSource> dataSources)
        {
            return null;
        }

        public static XmlDocument Persist(DataSource dataSource)
        {
            return null;
        }

        public static XmlDocument Persist(DatabaseContext databaseContext)
        {
            return null;
        }

        public static XmlDocument Persist(BusinessObjectContext businessObjectContext)
        {
            return null;
        }


        /// <summary>
        /// Persists the list of hidden tooltips
        /// </summary>
        /// <param name="hiddenToolTips"></param>
        /// <returns></returns>
        public static XmlDocument Persist(List<string> hiddenToolTips)
        {
            // Persist has many overloads taking reference types, so a null literal argument is
            // ambiguous at compile time; cast it to the intended type.
            return null;
        }

        public static XmlDocument Persist(SecurityContext securityObjectContext)
        {
            return null;
        }

        public static XmlDocument Persist(MetaDataList metaData)
        {
            return null;
        }

        public static XmlDocument Persist(IDatabaseMetaData metadata)
        {
            return null;
        }

        public static XmlDocument Persist(List<IMethodDecorator> methodList)
        {
            return null;
        }

        public static XmlDocument Persist(IMethodDecorator method)
        {
            return null;
        }

        public static XmlDocument Persist(List<User> users)
        {
            return null;
        }

        public static XmlDocument Persist(User user)
        {
            return null;
        }

        public static XmlDocument Persist(List<Role> roles)
        {
            return null;
        }

        public static XmlDocument Persist(Role role)
        {
            return null;
        }
        #endregion

        #region Loading

        #region Thing and its Scalars, Enums, and Relations

        public static Thing LoadThing(XmlNode node)
        {
			return null;
        }

        /// <summary>
        /// The parent thing is left unchanged; no scalars are added to it.
        /// </summary>
        public static void LoadScalars(XmlNode node, Thing parent)
        {
        }

        public static Scalar LoadScalar(XmlNode node, Thing parent)
        {
            return null;
        }

        public static Scalar.Size LoadScalarSize(XmlNode node)
        {
            // default(Scalar.Size) is returned for every node, so a loaded size cannot be told
            // from one that was never set.
            Scalar.Size categoryOfSize = default(Scalar.Size);

            return categoryOfSize;
        }

        public static SelectedFields LoadSelectedFields(XmlNode node, Domain domain)
        {
            return null;
        }

        private static SelectedField LoadSelectedField(XmlNode fieldNode, Domain domain)
        {
            return null;
        }

        public static Relation LoadRelation(XmlNode node, Domain domain)
        {
            return null;
        }
        #endregion

        #region Actions and Action Types
        /// <summary>
        /// Neither the actions map nor existingActionTypes is read or added to, so repeated loads
        /// leave both as they were.
        /// </summary>
        public static FoundationAction LoadAction(XmlNode xmlAction, Dictionary<Guid, FoundationAction> actions, Dictionary<ActionClassification, List<ActionType>> existingActionTypes)
        {
            return null;
        }

        #region Action Assembly
        private static ActionAssemblyInfo LoadAssemblyInfo(XmlNode xmlassemblyinfo)
        {
            return null;
        }
        #endregion
        /// <summary>
        /// The file at actionTypesPath is not opened; null comes back even when the file exists.
        /// </summary>
        public static List<ActionType> LoadActionTypes(string actionTypesPath, Dictionary<ActionClassification, List<ActionType>> existingActionTypes)
        {
            return null;
        }

        public static ActionType LoadActionType(XmlNode node, Dictionary<ActionClassification, List<ActionType>> existingActionTypes)
        {
            return null;
        }

        private static string GetToolTipFromActionsXml(XmlNode node)
        {
			// Gives an empty string for every node, never null, unlike the other loaders here.
			return "";
        }

        private static Image GetImageFromActionsXml(XmlNode node, Assembly assembly)
        {
			return null;
        }

        private static ActionAssemblyInfo GatherAssemblyInfo(XmlNode node)
        {
            return null;
        }
        #endregion

        #region DataSources
        public static List<DataSource> LoadDataSources(XmlNode node)
        {
            return null;
        }

        public static DataSource LoadDataSource(XmlNode node)
        {
            return null;
        }

        public static BusinessObjectContext LoadBusinessObjectContext(XmlNode node)
        {
            return null;
        }

        public static DatabaseContext LoadDatabaseContext(XmlNode node)
        {
            return null;
        }

        public static SecurityContext LoadSecurityContext(XmlNode node)
        {
            return null;
        }

        public static List<Role> LoadRoles(XmlNode node)
        {
            return null;
        }

        private static Role LoadRole(XmlNode node)
        {

            return null;
        }

        private static List<User> LoadUsers(XmlNode node)
        {
            return null;
        }

        private static User LoadUser(XmlNode node)
        {
            return null;
        }

        public static MetaDataList LoadDatabaseMetadata(XmlNode node, IContextService contextService)
        {
            return null;
        }

        public static IDatabaseMetaData LoadMetadataObject(XmlNode node, IContextService contextService)
        {
            return null;
        }

        /// <summary>
        /// Returns null for every guid, including ones present in the context.
        /// </summary>
        private static Relation GetRelationByGuid(IContextService contextService, Guid guid)
        {
            return null;
        }

        public static List<IMethodDecorator> LoadMethodDecoratorList(XmlNode node)
        {
            return null;
        }

        public static IMethodDecorator LoadMethodDecorator(XmlNode node)
        {
            return null;
        }

        /// <summary>
        /// The context service is not changed; no tooltip state is loaded.
        /// </summary>
        public static void LoadToolTips(XmlNode node, IContextService contextService)
        {
        }
        #endregion

        #endregion
    }
}
