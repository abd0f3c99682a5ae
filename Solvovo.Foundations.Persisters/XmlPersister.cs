/*
 * Reads and writes the model of an application as XML: Things with their scalars and relations,
 * selected fields, actions and action types, data sources, options, security, database metadata
 * and method decorators. Each Persist overload returns a new document whose root element is the
 * object, and a parent appends imported copies of its children's roots, so a large document is
 * built bottom up. The Load methods walk the same shape top down with Helpers. References between
 * objects are stored as ids and resolved on load against a Domain, the context service or a map
 * passed in, so whatever is referred to must be loaded first.
 */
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
            // Each Persist overload in this region gives a document whose root element is the
            // persisted object; parents append copies of those roots.
            XmlElement root;
            // Name, id and IsValid go on the root. The action type is written only by name and
            // resolved again by LoadAction.
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.Action, out root);
            Helpers.Attr(root, XmlStrings.Name, action.Name);
            Helpers.Attr(root, XmlStrings.Guid, action.Id);
            Helpers.Attr(root, XmlStrings.IsValid, action.IsValid);
            if (action.ActionType != null)
                Helpers.Attr(root, XmlStrings.ActionType, action.ActionType.Name);
            // The config document's root is copied into an XmlConfig wrapper, and LoadAction takes
            // the wrapper's first child element back out.
            if (action.XmlActionConfig != null)
                Helpers.Append(Helpers.Add(root, XmlStrings.XmlConfig), action.XmlActionConfig);
            return xmlDoc;
        }

        public static XmlDocument Persist(ActionAssemblyInfo assemblyInfo)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.AssemblyInfo, out root);
            // The Renderer element is always written, even when its values are null. A Wizard
            // element exists only when there is a wizard type.
            XmlElement renderer = Helpers.Add(root, XmlStrings.Renderer);
            Helpers.Attr(renderer, XmlStrings.AssemblyLocation, assemblyInfo.RendererAssemblyLocation);
            Helpers.Attr(renderer, XmlStrings.TypeName, assemblyInfo.RendererType);
            if (assemblyInfo.WizardType != null)
            {
                XmlElement wizard = Helpers.Add(root, XmlStrings.Wizard);
                Helpers.Attr(wizard, XmlStrings.AssemblyLocation, assemblyInfo.WizardAssemblyLocation);
                Helpers.Attr(wizard, XmlStrings.TypeName, assemblyInfo.WizardType);
            }
            return xmlDoc;
        }

        /// <summary>
        /// Persists a Thing object to xml, including its children
        /// </summary>
        /// <param name="thing"></param>
        public static XmlDocument Persist(Thing thing)
        {
            // The scalars in their order, then the relations the thing is the parent of (each
            // relation is held by both of its Things and written once).
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.Thing, out root);
            Helpers.Attr(root, XmlStrings.Name, thing.Name);
            Helpers.Attr(root, XmlStrings.Guid, thing.Id);
            // The thing type is an enum and is written by member name.
            Helpers.Attr(root, XmlStrings.Type, thing.ThingType);
            // The Scalars element is written even for a Thing without scalars.
            XmlElement scalars = Helpers.Add(root, XmlStrings.Scalars);
            if (thing.ScalarFields != null)
                foreach (Scalar scalar in thing.ScalarFields.Values)
                    Helpers.Append(scalars, Persist(scalar));
            // The parent is matched by id rather than by reference. Each Relation element becomes
            // a direct child of the Thing element, which is where LoadAppSpace looks for
            // relations.
            if (thing.RelatedThings != null)
                foreach (Relation relation in thing.RelatedThings.Values)
                    if (relation.ParentThing != null && relation.ParentThing.Id == thing.Id)
                        Helpers.Append(root, Persist(relation));
            return xmlDoc;
        }

        public static XmlDocument Persist(Scalar scalar)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.Scalar, out root);
            Helpers.Attr(root, XmlStrings.Name, scalar.Name);
            Helpers.Attr(root, XmlStrings.Guid, scalar.Id);
            Helpers.Attr(root, XmlStrings.ScalarType, scalar.ScalarType);
            Helpers.Attr(root, XmlStrings.Nullable, scalar.Nullable);
            Helpers.Attr(root, XmlStrings.Key, scalar.Key);
            // The size is always written, but validations only when the list is not null. When
            // they are absent, LoadScalar leaves Validations as the constructor set it.
            Helpers.Append(root, Persist(scalar.ScalarSize));
            if (scalar.Validations != null)
                Helpers.Append(root, ValidationPersister.Persist(scalar.Validations));
            return xmlDoc;
        }
        /// <summary>
        /// Persists a Scalar.ScalarSize to xml
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static XmlDocument Persist(Scalar.Size size)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.ScalarSize, out root);
            // X and Y are read back with Helpers.Int.
            Helpers.Attr(root, XmlStrings.X, size.X);
            Helpers.Attr(root, XmlStrings.Y, size.Y);
            return xmlDoc;
        }

        public static XmlDocument Persist(Relation relation)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.Relation, out root);
            Helpers.Attr(root, XmlStrings.Name, relation.Name);
            Helpers.Attr(root, XmlStrings.Guid, relation.Id);
            Helpers.Attr(root, XmlStrings.Type, relation.RelationType);
            // Both ends are dereferenced here, so every relation written must have both Things
            // set.
            Helpers.Attr(root, XmlStrings.ParentThingGuid, relation.ParentThing.Id);
            Helpers.Attr(root, XmlStrings.ChildThingGuid, relation.ChildThing.Id);
            Helpers.Attr(root, XmlStrings.Nullable, relation.Nullable);
            return xmlDoc;
        }

        /// <summary>
        /// The root Thing's scalars and enumerations, then each chain of related selections in
        /// their order.
        /// </summary>
        public static XmlDocument Persist(SelectedFields selectedFields)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.SelectedFields, out root);
            if (selectedFields.RootThing != null)
                Helpers.Attr(root, XmlStrings.RootThingGuid, selectedFields.RootThing.Id);
            // Each scalar is written with its key in the sorted list as SortOrder, so gaps such as
            // 0, 2 and 5 survive a round trip.
            PersistScalars(Helpers.Add(root, XmlStrings.RootScalars), selectedFields.RootThingScalarFields);
            PersistRelations(Helpers.Add(root, XmlStrings.RootEnums), selectedFields.RootThingEnumerations);
            // SelectedFieldLinks holds one element for each chain, and each chain's further steps
            // nest inside that element.
            XmlElement links = Helpers.Add(root, XmlStrings.SelectedFieldLinks);
            if (selectedFields.SelectedFieldsList != null)
                foreach (SelectedField selectedField in selectedFields.SelectedFieldsList)
                    PersistSelectedField(links, selectedField);
            return xmlDoc;
        }

        private static void PersistSelectedField(XmlElement parent, SelectedField selectedField)
        {
            // A step is stored by its relation and Thing ids and its chosen scalars and
            // enumerations, which LoadSelectedField resolves again.
            XmlElement element = Helpers.Add(parent, XmlStrings.SelectedField);
            if (selectedField.Relation != null)
                Helpers.Attr(element, XmlStrings.Relation, selectedField.Relation.Id);
            if (selectedField.Thing != null)
                Helpers.Attr(element, XmlStrings.Thing, selectedField.Thing.Id);
            PersistScalars(Helpers.Add(element, XmlStrings.ScalarFields), selectedField.ScalarFields);
            PersistRelations(Helpers.Add(element, XmlStrings.Enums), selectedField.Enumerations);
            // The recursion nests the child step's element inside this one, one level per step.
            // LoadSelectedField reads the first nested SelectedField in the same way.
            if (selectedField.HasChildren)
                PersistSelectedField(element, selectedField.Child);
        }

        private static void PersistScalars(XmlElement parent, SortedList<int, Scalar> scalars)
        {
            if (scalars != null)
                foreach (KeyValuePair<int, Scalar> pair in scalars)
                {
                    XmlElement element = Helpers.Add(parent, XmlStrings.Scalar);
                    Helpers.Attr(element, XmlStrings.Guid, pair.Value.Id);
                    // The sort order is the key in the SortedList, not a position, so the loader
                    // can put each scalar back under the same key.
                    Helpers.Attr(element, XmlStrings.SortOrder, pair.Key);
                }
        }

        private static void PersistRelations(XmlElement parent, List<Relation> relations)
        {
            // Only ids are written. LoadRelations resolves them in the domain and drops any it
            // cannot find.
            if (relations != null)
                foreach (Relation relation in relations)
                    Helpers.Attr(Helpers.Add(parent, XmlStrings.Relation), XmlStrings.Guid, relation.Id);
        }

        /// <summary>
        /// An empty list gives an empty DataSources element.
        /// </summary>
        public static XmlDocument Persist(List<DataSource> dataSources)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.DataSources, out root);
            foreach (DataSource dataSource in dataSources)
                Helpers.Append(root, Persist(dataSource));
            return xmlDoc;
        }

        public static XmlDocument Persist(DataSource dataSource)
        {
            XmlElement root;
            // Null strings leave their attributes out, and LoadDataSource reads those back as
            // null.
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.DataSource, out root);
            Helpers.Attr(root, XmlStrings.Server, dataSource.Server);
            Helpers.Attr(root, XmlStrings.DatabaseName, dataSource.Database);
            Helpers.Attr(root, XmlStrings.WindowsAuth, dataSource.WindowsAuth);
            Helpers.Attr(root, XmlStrings.UserId, dataSource.UserId);
            Helpers.Attr(root, XmlStrings.Password, dataSource.Password);
            Helpers.Attr(root, XmlStrings.CreateNew, dataSource.CreateNew);
            Helpers.Attr(root, XmlStrings.DatabasePath, dataSource.DatabaseFilePath);
            Helpers.Attr(root, XmlStrings.ConnectionString, dataSource.ConnectionString);
            return xmlDoc;
        }

        public static XmlDocument Persist(DatabaseContext databaseContext)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.DatabaseContext, out root);
            // Sizes are numbers written in the invariant culture and read back with Helpers.Int.
            Helpers.Attr(root, XmlStrings.DatabaseFileSize, databaseContext.DatabaseFileSize);
            Helpers.Attr(root, XmlStrings.DatabaseLogFileSize, databaseContext.DatabaseLogFileSize);
            Helpers.Attr(root, XmlStrings.TablePrefix, databaseContext.TablePrefix);
            Helpers.Attr(root, XmlStrings.PrimaryKeyPrefix, databaseContext.PrimaryKeyPrefix);
            Helpers.Attr(root, XmlStrings.GeneratePrimaryKey, databaseContext.GeneratePrimaryKey);
            Helpers.Attr(root, XmlStrings.PrimaryKeySuffix, databaseContext.PrimaryKeySuffix);
            Helpers.Attr(root, XmlStrings.JoinTablePkName, databaseContext.JoinTablePkName);
            // The key type is written by ScalarType member name.
            Helpers.Attr(root, XmlStrings.PrimaryKeyScalarType, databaseContext.PrimaryKeyScalarType);
            Helpers.Attr(root, XmlStrings.JoinTablePrefix, databaseContext.JoinTablePrefix);
            Helpers.Attr(root, XmlStrings.JoinTableSeparator, databaseContext.JoinTableSeparator);
            Helpers.Attr(root, XmlStrings.ForeignKeyNamePrefix, databaseContext.ForeignKeyNamePrefix);
            Helpers.Attr(root, XmlStrings.ForeignKeyNameSeparator, databaseContext.ForeignKeyNameSeparator);
            Helpers.Attr(root, XmlStrings.StoredProcedurePrefix, databaseContext.StoredProcedurePrefix);
            Helpers.Attr(root, XmlStrings.SqlDatabaseCreateFilePrefix, databaseContext.SqlDatabaseCreateFilePrefix);
            Helpers.Attr(root, XmlStrings.SqlDatabaseCreateDbObjectsFilePrefix, databaseContext.SqlDatabaseCreateDbObjectsFilePrefix);
            return xmlDoc;
        }

        public static XmlDocument Persist(BusinessObjectContext businessObjectContext)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.BusinessObjectContext, out root);
            // These options are strings plus two flags. Null strings are left out and load back as
            // null, not as the defaults.
            Helpers.Attr(root, XmlStrings.Namespace, businessObjectContext.Namespace);
            Helpers.Attr(root, XmlStrings.ClassAccessibility, businessObjectContext.ClassAccessibility);
            Helpers.Attr(root, XmlStrings.MemberAccessibility, businessObjectContext.MemberAccessibility);
            Helpers.Attr(root, XmlStrings.MemberPrefix, businessObjectContext.MemberPrefix);
            Helpers.Attr(root, XmlStrings.PropertyAccessibility, businessObjectContext.PropertyAccessibility);
            Helpers.Attr(root, XmlStrings.CreateGetters, businessObjectContext.CreateGetters);
            Helpers.Attr(root, XmlStrings.CreateSetters, businessObjectContext.CreateSetters);
            return xmlDoc;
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
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.ToolTips, out root);
            // Each hidden tooltip is one ToolTip element whose Name attribute holds the key.
            foreach (string key in hiddenToolTips)
                Helpers.Attr(Helpers.Add(root, XmlStrings.ToolTip), XmlStrings.Name, key);
            return xmlDoc;
        }

        public static XmlDocument Persist(SecurityContext securityObjectContext)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.SecurityContext, out root);
            Helpers.Attr(root, XmlStrings.AuthMode, securityObjectContext.AuthMode);
            // Users are written before Roles. Each user's roles are written again by name under
            // that user, and LoadSecurityContext rejoins them to the context's roles by name.
            Helpers.Append(root, Persist(securityObjectContext.Users ?? new List<User>()));
            Helpers.Append(root, Persist(securityObjectContext.Roles ?? new List<Role>()));
            return xmlDoc;
        }

        public static XmlDocument Persist(MetaDataList metadataList)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.DatabaseMetadata, out root);
            // Each item becomes one MetadataObject element, in the order GetList gives.
            foreach (IDatabaseMetaData metadata in metadataList.GetList())
                Helpers.Append(root, Persist(metadata));
            return xmlDoc;
        }

        /// <summary>
        /// The business object is written by its kind (Thing, Scalar or Relation) and id, with the
        /// id of the Thing that holds a Scalar.
        /// </summary>
        public static XmlDocument Persist(IDatabaseMetaData metadata)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.MetadataObject, out root);
            Helpers.Attr(root, XmlStrings.Server, metadata.ServerString);
            Helpers.Attr(root, XmlStrings.DatabaseName, metadata.DatabaseName);
            Helpers.Attr(root, XmlStrings.TableName, metadata.TableName);
            Helpers.Attr(root, XmlStrings.Name, metadata.Name);
            Helpers.Attr(root, XmlStrings.ScalarType, metadata.DbType);
            Helpers.Attr(root, XmlStrings.Guid, metadata.Guid);
            IBusinessObject businessObject = metadata.BusinessObject;
            if (businessObject != null)
            {
                // The class name is written, and LoadMetadataObject knows only the names Thing,
                // Scalar and Relation. The runtime class must be one of these for the file to
                // load.
                Helpers.Attr(root, XmlStrings.BusinessObjectType, businessObject.GetType().Name);
                // The business object must implement IIdentifyable, or this cast throws
                // InvalidCastException.
                Helpers.Attr(root, XmlStrings.BusinessObjectGuid, ((IIdentifyable)businessObject).Id);
                // On load, a Scalar is found through its parent Thing, so that Thing's id is
                // stored as well.
                if (businessObject is Scalar && ((Scalar)businessObject).ParentThing != null)
                    Helpers.Attr(root, XmlStrings.BusinessObjectThingGuid, ((Scalar)businessObject).ParentThing.Id);
            }
            return xmlDoc;
        }

        public static XmlDocument Persist(List<IMethodDecorator> methodList)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.MethodDecorators, out root);
            foreach (IMethodDecorator method in methodList)
                Helpers.Append(root, Persist(method));
            return xmlDoc;
        }

        /// <summary>
        /// Written by its type and assembly name, so it can be made again by reflection.
        /// </summary>
        public static XmlDocument Persist(IMethodDecorator method)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.MethodDecorator, out root);
            Type type = method.GetType();
            // For a class Ns.MyDecorator in assembly MyAssembly this writes "Ns.MyDecorator,
            // MyAssembly", a form Type.GetType accepts.
            Helpers.Attr(root, XmlStrings.TypeName, type.FullName + ", " + type.Assembly.GetName().Name);
            return xmlDoc;
        }

        public static XmlDocument Persist(List<User> users)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.Users, out root);
            foreach (User user in users)
                Helpers.Append(root, Persist(user));
            return xmlDoc;
        }

        public static XmlDocument Persist(User user)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.User, out root);
            Helpers.Attr(root, XmlStrings.Name, user.Name);
            // Each user's roles go under the user as their own Roles element, empty when the user
            // has none.
            Helpers.Append(root, Persist(user.Roles ?? new List<Role>()));
            return xmlDoc;
        }

        public static XmlDocument Persist(List<Role> roles)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.Roles, out root);
            foreach (Role role in roles)
                Helpers.Append(root, Persist(role));
            return xmlDoc;
        }

        public static XmlDocument Persist(Role role)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.Role, out root);
            Helpers.Attr(root, XmlStrings.Name, role.Name);
            return xmlDoc;
        }
        #endregion

        #region Loading

        #region Thing and its Scalars, Enums, and Relations

        public static Thing LoadThing(XmlNode node)
        {
            // A root with another name throws ArgumentException with ArgumentNotXmlThing.
            XmlElement element = Helpers.Root(node, XmlStrings.Thing, ExceptionMessages.ArgumentNotXmlThing);
            Thing thing = new Thing(Helpers.Str(element, XmlStrings.Name), Helpers.Enum<ThingType>(element, XmlStrings.Type));
            thing.Id = Helpers.GuidOf(element, XmlStrings.Guid);
            // Relations are not read here. They need every Thing of the file to exist first, so
            // LoadRelation reads them in a later pass.
            LoadScalars(element, thing);
            return thing;
        }

        /// <summary>
        /// Adds the scalars of a Scalars element (or of the Thing element holding one) to the
        /// parent thing, in their order and with their ids.
        /// </summary>
        public static void LoadScalars(XmlNode node, Thing parent)
        {
            // A node named Scalars is used as it is; otherwise its Scalars child is read, and a
            // missing child gives no scalars.
            XmlNode scalars = node.Name == XmlStrings.Scalars ? node : node[XmlStrings.Scalars];
            foreach (XmlElement scalarNode in Helpers.Children(scalars, XmlStrings.Scalar))
            {
                Scalar scalar = LoadScalar(scalarNode, parent);
                // Scalars are keyed by id, so a later Scalar with the same id replaces the earlier
                // one.
                parent.ScalarFields[scalar.Id] = scalar;
            }
        }

        public static Scalar LoadScalar(XmlNode node, Thing parent)
        {
            // A missing ScalarType reads as the enum's zero value.
            Scalar scalar = new Scalar(Helpers.Str(node, XmlStrings.Name), Helpers.Enum<ScalarType>(node, XmlStrings.ScalarType));
            scalar.Id = Helpers.GuidOf(node, XmlStrings.Guid);
            scalar.ParentThing = parent;
            scalar.Nullable = Helpers.Bool(node, XmlStrings.Nullable);
            scalar.Key = Helpers.Bool(node, XmlStrings.Key);
            // Size and validations are optional. When either is absent, the Scalar keeps what its
            // constructor gave.
            if (node[XmlStrings.ScalarSize] != null)
                scalar.ScalarSize = LoadScalarSize(node[XmlStrings.ScalarSize]);
            if (node[XmlStrings.Validations] != null)
                scalar.Validations = ValidationPersister.LoadValidations(node[XmlStrings.Validations]);
            return scalar;
        }

        public static Scalar.Size LoadScalarSize(XmlNode node)
        {
            return new Scalar.Size(Helpers.Int(node, XmlStrings.X), Helpers.Int(node, XmlStrings.Y));
        }

        /// <summary>
        /// The Things, Scalars and Relations named are looked up in the domain; a chain whose
        /// relation is not there is left out.
        /// </summary>
        public static SelectedFields LoadSelectedFields(XmlNode node, Domain domain)
        {
            XmlElement element = Helpers.Root(node, XmlStrings.SelectedFields);
            // A missing or unknown root Thing id makes SelectedFields with a null root Thing.
            SelectedFields selectedFields = new SelectedFields(Helpers.FindThing(domain, Helpers.GuidOf(element, XmlStrings.RootThingGuid)));
            LoadScalars(element[XmlStrings.RootScalars], selectedFields.RootThingScalarFields, domain);
            LoadRelations(element[XmlStrings.RootEnums], selectedFields.RootThingEnumerations, domain);
            // Orders go only to chains that load. For example, with three saved chains where the
            // second's relation is missing, the loaded chains get 0 and 1.
            int sortOrder = 0;
            foreach (XmlElement fieldNode in Helpers.Children(element[XmlStrings.SelectedFieldLinks], XmlStrings.SelectedField))
            {
                SelectedField selectedField = LoadSelectedField(fieldNode, domain);
                if (selectedField != null)
                    selectedFields.Add(selectedField, sortOrder++);
            }
            return selectedFields;
        }

        private static SelectedField LoadSelectedField(XmlNode fieldNode, Domain domain)
        {
            // The relation is required. Without it this step and all of its children are dropped,
            // and the caller skips the chain.
            Relation relation = Helpers.FindRelation(domain, Helpers.GuidOf(fieldNode, XmlStrings.Relation));
            if (relation == null)
                return null;
            Thing thing = Helpers.FindThing(domain, Helpers.GuidOf(fieldNode, XmlStrings.Thing));
            // The Thing is optional and picks the constructor: the relation-and-Thing form when
            // found, the relation alone otherwise.
            SelectedField selectedField = thing == null ? new SelectedField(relation) : new SelectedField(relation, thing);
            LoadScalars(fieldNode[XmlStrings.ScalarFields], selectedField.ScalarFields, domain);
            LoadRelations(fieldNode[XmlStrings.Enums], selectedField.Enumerations, domain);
            // The indexer takes the first SelectedField child, the one PersistSelectedField
            // nested. The recursion goes as deep as the saved chain.
            XmlNode childNode = fieldNode[XmlStrings.SelectedField];
            SelectedField child = childNode == null ? null : LoadSelectedField(childNode, domain);
            if (child != null)
                selectedField.AddChildSelectedField(child);
            return selectedField;
        }

        private static void LoadScalars(XmlNode node, SortedList<int, Scalar> scalars, Domain domain)
        {
            foreach (XmlElement scalarNode in Helpers.Children(node, XmlStrings.Scalar))
            {
                Scalar scalar = Helpers.FindScalar(domain, Helpers.GuidOf(scalarNode, XmlStrings.Guid));
                // A missing SortOrder reads as 0, and two scalars with the same order keep the
                // later one.
                if (scalar != null)
                    scalars[Helpers.Int(scalarNode, XmlStrings.SortOrder)] = scalar;
            }
        }

        private static void LoadRelations(XmlNode node, List<Relation> relations, Domain domain)
        {
            foreach (XmlElement relationNode in Helpers.Children(node, XmlStrings.Relation))
            {
                // Relations the domain does not hold are skipped, and the saved order is kept for
                // the rest.
                Relation relation = Helpers.FindRelation(domain, Helpers.GuidOf(relationNode, XmlStrings.Guid));
                if (relation != null)
                    relations.Add(relation);
            }
        }

        /// <summary>
        /// Makes the relation between two Things of the domain and registers it with both.
        /// </summary>
        public static Relation LoadRelation(XmlNode node, Domain domain)
        {
            XmlElement element = Helpers.Root(node, XmlStrings.Relation, ExceptionMessages.ArgumentNotXmlRelation);
            Thing parent = Helpers.FindThing(domain, Helpers.GuidOf(element, XmlStrings.ParentThingGuid));
            Thing child = Helpers.FindThing(domain, Helpers.GuidOf(element, XmlStrings.ChildThingGuid));
            // Both Things must already be in the domain, which is why LoadAppSpace loads every
            // Thing before any relation.
            if (parent == null || child == null)
                throw new ArgumentException(ExceptionMessages.BusinessObjectNotInDomain);
            Relation relation = new Relation(parent, child, Helpers.Str(element, XmlStrings.Name),
                Helpers.Enum<RelationType>(element, XmlStrings.Type), Helpers.Bool(element, XmlStrings.Nullable));
            relation.Id = Helpers.GuidOf(element, XmlStrings.Guid);
            // The relation is registered under its id on both Things, matching Persist(Thing),
            // which writes it only from the parent side. A repeated id replaces the earlier
            // relation.
            parent.RelatedThings[relation.Id] = relation;
            child.RelatedThings[relation.Id] = relation;
            return relation;
        }
        #endregion

        #region Actions and Action Types
        /// <summary>
        /// The action types file that ships beside the program.
        /// </summary>
        public static string ActionTypesPath
        {
            get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, XmlStrings.ActionTypes + ".xml"); }
        }

        /// <summary>
        /// The action's type is looked up by name in existingActionTypes; the action is added to
        /// the actions map when one is given.
        /// </summary>
        public static FoundationAction LoadAction(XmlNode xmlAction, Dictionary<Guid, FoundationAction> actions, Dictionary<ActionClassification, List<ActionType>> existingActionTypes)
        {
            XmlElement element = Helpers.Root(xmlAction, XmlStrings.Action);
            FoundationAction action = new FoundationAction();
            action.Id = Helpers.GuidOf(element, XmlStrings.Guid);
            action.Name = Helpers.Str(element, XmlStrings.Name);
            action.IsValid = Helpers.Bool(element, XmlStrings.IsValid);
            string typeName = Helpers.Str(element, XmlStrings.ActionType);
            // Every type in every classification is compared by name, so the last match wins. With
            // no match, or with no type map, this method sets no ActionType.
            if (existingActionTypes != null)
                foreach (List<ActionType> actionTypes in existingActionTypes.Values)
                    foreach (ActionType actionType in actionTypes)
                        if (actionType.Name == typeName)
                            action.ActionType = actionType;
            XmlNode config = element[XmlStrings.XmlConfig];
            // The first child element of XmlConfig becomes the config document. A missing or empty
            // wrapper gives null.
            action.XmlActionConfig = config == null ? null : Helpers.ToDoc(Helpers.Children(config, null).Find(delegate(XmlElement e) { return true; }));
            // Configured simply follows whether a config document was loaded.
            action.Configured = action.XmlActionConfig != null;
            // With a map given, the action is stored under its id, replacing any action already
            // there with that id.
            if (actions != null)
                actions[action.Id] = action;
            return action;
        }

        #region Action Assembly
        private static ActionAssemblyInfo LoadAssemblyInfo(XmlNode xmlAssemblyInfo)
        {
            XmlElement element = Helpers.Root(xmlAssemblyInfo, XmlStrings.AssemblyInfo);
            ActionAssemblyInfo assemblyInfo = new ActionAssemblyInfo();
            XmlNode renderer = element[XmlStrings.Renderer];
            XmlNode wizard = element[XmlStrings.Wizard];
            // A missing Renderer or Wizard element leaves those fields as the new
            // ActionAssemblyInfo holds them.
            if (renderer != null)
            {
                assemblyInfo.RendererAssemblyLocation = Helpers.Str(renderer, XmlStrings.AssemblyLocation);
                assemblyInfo.RendererType = Helpers.Str(renderer, XmlStrings.TypeName);
            }
            if (wizard != null)
            {
                assemblyInfo.WizardAssemblyLocation = Helpers.Str(wizard, XmlStrings.AssemblyLocation);
                assemblyInfo.WizardType = Helpers.Str(wizard, XmlStrings.TypeName);
            }
            return assemblyInfo;
        }
        #endregion
        /// <summary>
        /// Reads every action type of the file at actionTypesPath, adding each to
        /// existingActionTypes under its classification when that is given.
        /// </summary>
        public static List<ActionType> LoadActionTypes(string actionTypesPath, Dictionary<ActionClassification, List<ActionType>> existingActionTypes)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Load throws for a missing file or malformed XML, and Root then requires an
            // ActionTypes root.
            xmlDoc.Load(actionTypesPath);
            List<ActionType> actionTypes = new List<ActionType>();
            // ActionType children are read in file order, and each is registered in the map as it
            // is read.
            foreach (XmlElement node in Helpers.Children(Helpers.Root(xmlDoc, XmlStrings.ActionTypes), XmlStrings.ActionType))
                actionTypes.Add(LoadActionType(node, existingActionTypes));
            return actionTypes;
        }

        public static ActionType LoadActionType(XmlNode node, Dictionary<ActionClassification, List<ActionType>> existingActionTypes)
        {
            // The element name is not checked here; LoadActionTypes passes only ActionType
            // elements.
            ActionType actionType = new ActionType();
            actionType.Name = Helpers.Str(node, XmlStrings.Name);
            actionType.Classification = Helpers.Enum<ActionClassification>(node, XmlStrings.Classification);
            actionType.ToolTip = GetToolTipFromActionsXml(node);
            actionType.AssemblyInfo = GatherAssemblyInfo(node);
            // The image resource is looked up in this assembly, not in the action's own
            // assemblies.
            actionType.Image = GetImageFromActionsXml(node, typeof(XmlPersister).Assembly);
            if (existingActionTypes != null)
            {
                // The list for a classification is created on first use. Each call appends, so
                // loading the same file twice lists each type twice.
                if (!existingActionTypes.ContainsKey(actionType.Classification))
                    existingActionTypes[actionType.Classification] = new List<ActionType>();
                existingActionTypes[actionType.Classification].Add(actionType);
            }
            return actionType;
        }

        private static string GetToolTipFromActionsXml(XmlNode node)
        {
			// Gives an empty string when the type has no tooltip, never null.
			XmlNode toolTip = node[XmlStrings.ToolTip];
			// Trimming drops the whitespace and line breaks around the text of the element.
			return toolTip == null ? "" : toolTip.InnerText.Trim();
        }

        /// <summary>
        /// The image named by the type, from the resources of the assembly; a blank placeholder
        /// when the assembly has none of that name.
        /// </summary>
        private static Image GetImageFromActionsXml(XmlNode node, Assembly assembly)
        {
			string name = Helpers.Str(node, XmlStrings.Image);
			// A missing Image attribute and a resource name the assembly lacks both end in the
			// blank 16 by 16 bitmap.
			System.IO.Stream stream = name == null ? null : assembly.GetManifestResourceStream(name);
			return stream == null ? new Bitmap(16, 16) : Image.FromStream(stream);
        }

        private static ActionAssemblyInfo GatherAssemblyInfo(XmlNode node)
        {
            XmlNode assemblyInfo = node[XmlStrings.AssemblyInfo];
            // A missing AssemblyInfo element gives an empty ActionAssemblyInfo rather than null,
            // so callers can read its fields.
            return assemblyInfo == null ? new ActionAssemblyInfo() : LoadAssemblyInfo(assemblyInfo);
        }
        #endregion

        #region DataSources
        public static List<DataSource> LoadDataSources(XmlNode node)
        {
            List<DataSource> dataSources = new List<DataSource>();
            // Root requires a DataSources element, and only its DataSource children are read.
            foreach (XmlElement dataSourceNode in Helpers.Children(Helpers.Root(node, XmlStrings.DataSources), XmlStrings.DataSource))
                dataSources.Add(LoadDataSource(dataSourceNode));
            return dataSources;
        }

        public static DataSource LoadDataSource(XmlNode node)
        {
            // The element name is not checked. Missing attributes give null strings and false
            // flags.
            DataSource dataSource = new DataSource();
            dataSource.Server = Helpers.Str(node, XmlStrings.Server);
            dataSource.Database = Helpers.Str(node, XmlStrings.DatabaseName);
            dataSource.WindowsAuth = Helpers.Bool(node, XmlStrings.WindowsAuth);
            dataSource.UserId = Helpers.Str(node, XmlStrings.UserId);
            dataSource.Password = Helpers.Str(node, XmlStrings.Password);
            dataSource.CreateNew = Helpers.Bool(node, XmlStrings.CreateNew);
            dataSource.DatabaseFilePath = Helpers.Str(node, XmlStrings.DatabasePath);
            dataSource.ConnectionString = Helpers.Str(node, XmlStrings.ConnectionString);
            return dataSource;
        }

        /// <summary>
        /// For a null node: the user's default settings (DocumentPersister.PersistDefaultSettings),
        /// or plain defaults when there are none. The same holds for the database and security
        /// contexts below.
        /// </summary>
        public static BusinessObjectContext LoadBusinessObjectContext(XmlNode node)
        {
            // The fallback is used only for a null node. An element that is present but lacks
            // attributes is read as it is.
            node = node ?? DocumentPersister.LoadDefaultSetting(XmlStrings.BusinessObjectContext);
            BusinessObjectContext context = new BusinessObjectContext();
            if (node == null)
            {
                context.Namespace = "Application";
                context.ClassAccessibility = "public";
                context.MemberAccessibility = "private";
                context.MemberPrefix = "_";
                context.PropertyAccessibility = "public";
                context.CreateGetters = true;
                context.CreateSetters = true;
                return context;
            }
            // When an element is read, a missing attribute gives null or false, not the plain
            // defaults above.
            XmlElement element = Helpers.Root(node, XmlStrings.BusinessObjectContext);
            context.Namespace = Helpers.Str(element, XmlStrings.Namespace);
            context.ClassAccessibility = Helpers.Str(element, XmlStrings.ClassAccessibility);
            context.MemberAccessibility = Helpers.Str(element, XmlStrings.MemberAccessibility);
            context.MemberPrefix = Helpers.Str(element, XmlStrings.MemberPrefix);
            context.PropertyAccessibility = Helpers.Str(element, XmlStrings.PropertyAccessibility);
            context.CreateGetters = Helpers.Bool(element, XmlStrings.CreateGetters);
            context.CreateSetters = Helpers.Bool(element, XmlStrings.CreateSetters);
            return context;
        }

        public static DatabaseContext LoadDatabaseContext(XmlNode node)
        {
            // Same fallback as the business-object options: a null node, then the default
            // settings, then the plain values below.
            node = node ?? DocumentPersister.LoadDefaultSetting(XmlStrings.DatabaseContext);
            DatabaseContext context = new DatabaseContext();
            if (node == null)
            {
                context.DatabaseFileSize = 10;
                context.DatabaseLogFileSize = 5;
                context.TablePrefix = "";
                context.PrimaryKeyPrefix = "";
                context.PrimaryKeySuffix = "Id";
                context.GeneratePrimaryKey = true;
                context.PrimaryKeyScalarType = ScalarType.Int32;
                context.JoinTablePrefix = "";
                context.JoinTableSeparator = "_";
                context.JoinTablePkName = "Id";
                context.ForeignKeyNamePrefix = "FK_";
                context.ForeignKeyNameSeparator = "_";
                context.StoredProcedurePrefix = "usp_";
                context.SqlDatabaseCreateFilePrefix = "Create_";
                context.SqlDatabaseCreateDbObjectsFilePrefix = "CreateObjects_";
                return context;
            }
            XmlElement element = Helpers.Root(node, XmlStrings.DatabaseContext);
            // Missing sizes read as 0, and a missing key type reads as the ScalarType zero value.
            context.DatabaseFileSize = Helpers.Int(element, XmlStrings.DatabaseFileSize);
            context.DatabaseLogFileSize = Helpers.Int(element, XmlStrings.DatabaseLogFileSize);
            context.TablePrefix = Helpers.Str(element, XmlStrings.TablePrefix);
            context.PrimaryKeyPrefix = Helpers.Str(element, XmlStrings.PrimaryKeyPrefix);
            context.GeneratePrimaryKey = Helpers.Bool(element, XmlStrings.GeneratePrimaryKey);
            context.PrimaryKeySuffix = Helpers.Str(element, XmlStrings.PrimaryKeySuffix);
            context.JoinTablePkName = Helpers.Str(element, XmlStrings.JoinTablePkName);
            context.PrimaryKeyScalarType = Helpers.Enum<ScalarType>(element, XmlStrings.PrimaryKeyScalarType);
            context.JoinTablePrefix = Helpers.Str(element, XmlStrings.JoinTablePrefix);
            context.JoinTableSeparator = Helpers.Str(element, XmlStrings.JoinTableSeparator);
            context.ForeignKeyNamePrefix = Helpers.Str(element, XmlStrings.ForeignKeyNamePrefix);
            context.ForeignKeyNameSeparator = Helpers.Str(element, XmlStrings.ForeignKeyNameSeparator);
            context.StoredProcedurePrefix = Helpers.Str(element, XmlStrings.StoredProcedurePrefix);
            context.SqlDatabaseCreateFilePrefix = Helpers.Str(element, XmlStrings.SqlDatabaseCreateFilePrefix);
            context.SqlDatabaseCreateDbObjectsFilePrefix = Helpers.Str(element, XmlStrings.SqlDatabaseCreateDbObjectsFilePrefix);
            return context;
        }

        /// <summary>
        /// The users' roles are the context's own Role objects, matched by name.
        /// </summary>
        public static SecurityContext LoadSecurityContext(XmlNode node)
        {
            node = node ?? DocumentPersister.LoadDefaultSetting(XmlStrings.SecurityContext);
            // With neither an element nor a default, the result is authentication mode None with
            // no users and no roles.
            if (node == null)
                return new SecurityContext(SecurityContext.AuthenticationMode.None, new List<User>(), new List<Role>());
            XmlElement element = Helpers.Root(node, XmlStrings.SecurityContext);
            // Roles are loaded before users so that each user's roles can be swapped for the
            // context's own objects.
            List<Role> roles = element[XmlStrings.Roles] == null ? new List<Role>() : LoadRoles(element[XmlStrings.Roles]);
            List<User> users = element[XmlStrings.Users] == null ? new List<User>() : LoadUsers(element[XmlStrings.Users]);
            // An index loop is used because entries are replaced in place. A role with no match in
            // the context keeps the user's own Role object.
            foreach (User user in users)
                for (int i = 0; i < user.Roles.Count; i++)
                {
                    Role role = roles.Find(delegate(Role r) { return r.Name == user.Roles[i].Name; });
                    if (role != null)
                        user.Roles[i] = role;
                }
            // A missing AuthMode reads as the enum's zero value.
            return new SecurityContext(Helpers.Enum<SecurityContext.AuthenticationMode>(element, XmlStrings.AuthMode), users, roles);
        }

        public static List<Role> LoadRoles(XmlNode node)
        {
            List<Role> roles = new List<Role>();
            // Every child element is taken, so a child that is not a Role makes LoadRole throw
            // ArgumentException with ArgumentNotXmlRole instead of being skipped.
            foreach (XmlElement roleNode in Helpers.Children(Helpers.Root(node, XmlStrings.Roles), null))
                roles.Add(LoadRole(roleNode));
            return roles;
        }

        private static Role LoadRole(XmlNode node)
        {
            XmlElement element = Helpers.Root(node, XmlStrings.Role, ExceptionMessages.ArgumentNotXmlRole);
            return new Role(Helpers.Str(element, XmlStrings.Name));
        }

        private static List<User> LoadUsers(XmlNode node)
        {
            List<User> users = new List<User>();
            // Every child is taken here as well, so a child that is not a User throws with
            // ArgumentNotXmlUser.
            foreach (XmlElement userNode in Helpers.Children(Helpers.Root(node, XmlStrings.Users), null))
                users.Add(LoadUser(userNode));
            return users;
        }

        private static User LoadUser(XmlNode node)
        {
            XmlElement element = Helpers.Root(node, XmlStrings.User, ExceptionMessages.ArgumentNotXmlUser);
            // A user without a Roles element gets an empty list.
            List<Role> roles = element[XmlStrings.Roles] == null ? new List<Role>() : LoadRoles(element[XmlStrings.Roles]);
            return new User(Helpers.Str(element, XmlStrings.Name), roles);
        }

        public static MetaDataList LoadDatabaseMetadata(XmlNode node, IContextService contextService)
        {
            List<IDatabaseMetaData> list = new List<IDatabaseMetaData>();
            // Items load in order. The first item that cannot be resolved throws, and no list is
            // returned.
            foreach (XmlElement metadataNode in Helpers.Children(Helpers.Root(node, XmlStrings.DatabaseMetadata), XmlStrings.MetadataObject))
                list.Add(LoadMetadataObject(metadataNode, contextService));
            return new MetaDataList(list);
        }

        /// <summary>
        /// Links the business object again to the Thing, Scalar or Relation of the context with
        /// the saved id.
        /// </summary>
        public static IDatabaseMetaData LoadMetadataObject(XmlNode node, IContextService contextService)
        {
            DatabaseMetaData metadata = new DatabaseMetaData();
            metadata.ServerString = Helpers.Str(node, XmlStrings.Server);
            metadata.DatabaseName = Helpers.Str(node, XmlStrings.DatabaseName);
            metadata.TableName = Helpers.Str(node, XmlStrings.TableName);
            metadata.Name = Helpers.Str(node, XmlStrings.Name);
            metadata.DbType = Helpers.Enum<ScalarType>(node, XmlStrings.ScalarType);
            metadata.Guid = Helpers.GuidOf(node, XmlStrings.Guid);
            string businessObjectType = Helpers.Str(node, XmlStrings.BusinessObjectType);
            // Metadata saved without a business object is returned unlinked.
            if (businessObjectType == null)
                return metadata;
            Guid id = Helpers.GuidOf(node, XmlStrings.BusinessObjectGuid);
            Thing thing = null;
            Scalar scalar = null;
            // If a Thing id is not found, this test fails and so do the later ones, because the
            // last test excludes the Thing name. The method then reaches the null check and throws
            // BusinessObjectNotInDomain, not BusinessObjectTypeNotKnown. Any type name other than
            // Thing, Scalar or Relation throws BusinessObjectTypeNotKnown.
            if (businessObjectType == typeof(Thing).Name && contextService.Things.TryGetValue(id, out thing))
                metadata.BusinessObject = thing;
            else if (businessObjectType == typeof(Scalar).Name)
            {
                // A Scalar is reached through its parent Thing's id and then through its own id
                // among that Thing's scalars.
                if (contextService.Things.TryGetValue(Helpers.GuidOf(node, XmlStrings.BusinessObjectThingGuid), out thing)
                    && thing.ScalarFields.TryGetValue(id, out scalar))
                    metadata.BusinessObject = scalar;
            }
            else if (businessObjectType == typeof(Relation).Name)
                metadata.BusinessObject = GetRelationByGuid(contextService, id);
            else if (businessObjectType != typeof(Thing).Name)
                throw new ArgumentException(ExceptionMessages.BusinessObjectTypeNotKnown);
            // Every recognised type ends here, so an id the context does not hold throws
            // BusinessObjectNotInDomain.
            if (metadata.BusinessObject == null)
                throw new ArgumentException(ExceptionMessages.BusinessObjectNotInDomain);
            return metadata;
        }

        /// <summary>
        /// The relation with that id held by a Thing of the context, or null.
        /// </summary>
        private static Relation GetRelationByGuid(IContextService contextService, Guid guid)
        {
            Relation relation = null;
            // Both ends of a relation hold the same object, so the first Thing that holds the id
            // is enough.
            foreach (Thing thing in contextService.ThingList)
                if (thing.RelatedThings != null && thing.RelatedThings.TryGetValue(guid, out relation))
                    return relation;
            return null;
        }

        public static List<IMethodDecorator> LoadMethodDecoratorList(XmlNode node)
        {
            List<IMethodDecorator> methods = new List<IMethodDecorator>();
            // Only MethodDecorator children are read, in order.
            foreach (XmlElement methodNode in Helpers.Children(Helpers.Root(node, XmlStrings.MethodDecorators), XmlStrings.MethodDecorator))
                methods.Add(LoadMethodDecorator(methodNode));
            return methods;
        }

        /// <summary>
        /// Makes the decorator by reflection from its saved type and assembly name (the assembly is
        /// found beside the program).
        /// </summary>
        public static IMethodDecorator LoadMethodDecorator(XmlNode node)
        {
            XmlElement element = Helpers.Root(node, XmlStrings.MethodDecorator);
            // Passing true makes Type.GetType throw when the type cannot be found, instead of
            // returning null.
            Type type = Type.GetType(Helpers.Str(element, XmlStrings.TypeName), true);
            // The type needs a public parameterless constructor and must implement
            // IMethodDecorator, or the cast throws InvalidCastException.
            return (IMethodDecorator)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Hides the tooltips listed under the node; a null node reads the user's default settings.
        /// </summary>
        public static void LoadToolTips(XmlNode node, IContextService contextService)
        {
            node = node ?? DocumentPersister.LoadDefaultSetting(XmlStrings.ToolTips);
            // With no element and no default, Children receives null and returns nothing, so no
            // tooltip is hidden.
            foreach (XmlElement toolTip in Helpers.Children(node, XmlStrings.ToolTip))
                contextService.HideToolTip(Helpers.Str(toolTip, XmlStrings.Name));
        }
        #endregion

        #endregion
    }
}
