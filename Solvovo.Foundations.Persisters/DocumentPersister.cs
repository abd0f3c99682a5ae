/*
 * Saves and restores the designer's documents: thing views and screens as diagrams of symbols, the
 * whole application file, and a per-user default settings file. A diagram becomes an XmlDocument
 * that is stored on its document container and only optionally written to disk. The application
 * file embeds copies of those stored documents, and loading reads them back into new containers
 * added to the context service. Symbols are kept as the id of their Thing or action plus their
 * box, and are rebuilt only for ids the context service holds. Default settings form one file of
 * named elements, each replaced on its own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Diagram;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.FoundationBlocks.Security;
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
        /// Writes the thing view into the container: each Thing symbol by its Thing's id and its
        /// place, each relation connector by its relation's id and its points. With toFileSystem
        /// the view is also written to a file (chosen in a dialog with showDialog, or when the
        /// application has no folder yet). The nodes collection is left as given.
        /// </summary>
        public static void Persist(ThingDocumentContainer docContainer, NodeCollection nodes, bool showDialog, bool toFileSystem, IContextService contextService)
        {
            // The document is stored on the container before any file is written. A cancelled save
            // dialog therefore still leaves the container holding the new document.
            XmlDocument xmlDoc = PersistThingView(nodes);
            docContainer.XmlDocument = xmlDoc;
            if (toFileSystem)
                SaveToFile(xmlDoc, docContainer.Name, showDialog, contextService);
        }

        /// <summary>
        /// Symbols and connectors go into two sibling elements. Nodes of other kinds, symbols
        /// without a Thing and connectors without a relation are all skipped.
        /// </summary>
        private static XmlDocument PersistThingView(NodeCollection nodes)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.ThingView, out root);
            XmlElement symbols = Helpers.Add(root, XmlStrings.ThingSymbols);
            XmlElement connectors = Helpers.Add(root, XmlStrings.Connectors);
            foreach (Node node in nodes)
            {
                ThingSymbol symbol = node as ThingSymbol;
                RelationConnector connector = node as RelationConnector;
                // PersistPlace writes the Thing symbol's box, and the Thing's id is then added to
                // the same element.
                if (symbol != null && symbol.Thing != null)
                    Helpers.Attr(PersistPlace(symbols, XmlStrings.ThingSymbol, node), XmlStrings.Guid, symbol.Thing.Id);
                else if (connector != null && connector.Relation != null)
                {
                    // A connector is written by its relation's id and its points only, with no
                    // box.
                    XmlElement element = Helpers.Add(connectors, XmlStrings.Connector);
                    Helpers.Attr(element, XmlStrings.Relation, connector.Relation.Id);
                    XmlElement points = Helpers.Add(element, XmlStrings.Points);
                    // Points are written in their order as invariant-culture text, for example
                    // 12.5 rather than 12,5.
                    foreach (PointF point in connector.Points)
                    {
                        XmlElement pointElement = Helpers.Add(points, XmlStrings.Point);
                        Helpers.Attr(pointElement, XmlStrings.X, point.X);
                        Helpers.Attr(pointElement, XmlStrings.Y, point.Y);
                    }
                }
            }
            return xmlDoc;
        }


        #region ThingDocumentContainer Loading

        /// <summary>
        /// Makes the container of a ThingView element of an application file and adds it to the
        /// context.
        /// </summary>
        public static ThingDocumentContainer LoadThingViewContainer(XmlNode node, IContextService contextService)
        {
            // Root accepts the ThingView element itself, as LoadAppSpace passes it, and throws
            // ArgumentException for any other element.
            XmlElement element = Helpers.Root(node, XmlStrings.ThingView);
            ThingDocumentContainer container = new ThingDocumentContainer(Helpers.Str(element, XmlStrings.Name));
            container.Id = Helpers.GuidOf(element, XmlStrings.Guid);
            // The container keeps a copy of the element in a document of its own, so it does not
            // depend on the application file's document.
            container.XmlDocument = Helpers.ToDoc(element);
            // The container is registered with the context here, and the returned object is that
            // same container.
            contextService.AddThingView(container);
            return container;
        }

        /// <summary>
        /// The symbols of the Things of the context that the view holds, in their places (empty
        /// when the view was never saved); the connectors are drawn again from the relations.
        /// </summary>
        public static NodeCollection LoadThingSymbols(ThingDocumentContainer docContainer, IContextService contextService)
        {
            NodeCollection nodes = new NodeCollection();
            // A container that was never saved has no document. Root then stays null, Children
            // gives nothing, and an empty collection comes back.
            XmlElement root = docContainer.XmlDocument == null ? null : docContainer.XmlDocument.DocumentElement;
            Thing thing;
            // Only ids found in the context's Things map give symbols. A Thing removed after the
            // view was saved is skipped.
            foreach (XmlElement element in Helpers.Children(root == null ? null : root[XmlStrings.ThingSymbols], XmlStrings.ThingSymbol))
                if (contextService.Things.TryGetValue(Helpers.GuidOf(element, XmlStrings.Guid), out thing))
                {
                    ThingSymbol symbol = Helpers.MakeThingSymbolFromThing(thing);
                    // LoadPlace sets only the pin point, so the symbol keeps the size
                    // MakeThingSymbolFromThing gave it.
                    LoadPlace(symbol, element);
                    nodes.Add(symbol);
                }
            return nodes;
        }

        /// <summary>
        /// The top of the node in the diagram, as XmlStrings.Y holds it.
        /// </summary>
        private static float GetSymbolYAxisPoint(Node node)
        {
			// PinPoint is the centre of the node. A pin point at Y 60 with height 20 gives 50.
			return node.PinPoint.Y - node.Size.Height / 2;
        }

        /// <summary>
        /// The box is saved as its top-left corner plus its size, and LoadPlace undoes this.
        /// </summary>
        private static XmlElement PersistPlace(XmlElement parent, string name, Node node)
        {
            XmlElement element = Helpers.Add(parent, name);
            // Example: pin point (100, 60) and size 40 by 20 write X 80, Y 50, Width 40 and Height
            // 20.
            Helpers.Attr(element, XmlStrings.X, node.PinPoint.X - node.Size.Width / 2);
            Helpers.Attr(element, XmlStrings.Y, GetSymbolYAxisPoint(node));
            Helpers.Attr(element, XmlStrings.Width, node.Size.Width);
            Helpers.Attr(element, XmlStrings.Height, node.Size.Height);
            return element;
        }

        private static void LoadPlace(Node node, XmlElement element)
        {
            // Width and height are used only to find the centre again. X 80 with Width 40 gives
            // 100, and Y 50 with Height 20 gives 60, the saved pin point. Missing attributes read
            // as 0.
            node.PinPoint = new PointF(Helpers.Float(element, XmlStrings.X) + Helpers.Float(element, XmlStrings.Width) / 2,
                Helpers.Float(element, XmlStrings.Y) + Helpers.Float(element, XmlStrings.Height) / 2);
        }

        #endregion

        #endregion

        #region ActionDocumentContainer Persisting
        /// <summary>
        /// Writes the screen into the container: each action symbol by its action's id, its place
        /// and whether it is content (the file options as for thing views).
        /// </summary>
        public static void Persist(ScreenDocumentContainer docContainer, NodeCollection nodes, bool showDialog, bool toFileSystem, IContextService contextService)
        {
            // Same order as the thing-view overload: the document is stored on the container first
            // and written to a file second.
            XmlDocument xmlDoc = PersistScreen(nodes);
            docContainer.XmlDocument = xmlDoc;
            if (toFileSystem)
                SaveToFile(xmlDoc, docContainer.Name, showDialog, contextService);
        }

        /// <summary>
        /// Nodes that are not action symbols, or that have no action, leave nothing in the
        /// document.
        /// </summary>
        private static XmlDocument PersistScreen(NodeCollection nodes)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.Screen, out root);
            XmlElement symbols = Helpers.Add(root, XmlStrings.ActionSymbols);
            foreach (Node node in nodes)
            {
                ActionSymbol symbol = node as ActionSymbol;
                if (symbol != null && symbol.Action != null)
                {
                    XmlElement element = PersistPlace(symbols, XmlStrings.ActionSymbol, node);
                    Helpers.Attr(element, XmlStrings.Guid, symbol.Action.Id);
                    // IsContent is saved for each symbol and read back by LoadActionSymbols.
                    Helpers.Attr(element, XmlStrings.IsContent, symbol.IsContent);
                }
            }
            return xmlDoc;
        }

        #region ActionDocumentContainer Loading

        /// <summary>
        /// Makes the container of a Screen element of an application file (its roles are those of
        /// the context's security context with the same names) and adds it to the context.
        /// </summary>
        public static ScreenDocumentContainer LoadScreenDocumentContainer(XmlNode node, IContextService contextService)
        {
            XmlElement element = Helpers.Root(node, XmlStrings.Screen);
            ScreenDocumentContainer container = new ScreenDocumentContainer(Helpers.Str(element, XmlStrings.Name));
            container.Id = Helpers.GuidOf(element, XmlStrings.Guid);
            // Missing IsMaster or AutoGen attributes read as false.
            container.IsMaster = Helpers.Bool(element, XmlStrings.IsMaster);
            container.AutoGenerated = Helpers.Bool(element, XmlStrings.AutoGen);
            // Roles starts as an empty list, so a screen without a Roles element still has a list
            // and not null.
            container.Roles = new List<Role>();
            if (element[XmlStrings.Roles] != null)
                foreach (Role role in XmlPersister.LoadRoles(element[XmlStrings.Roles]))
                {
                    SecurityContext security = contextService.SecurityContext;
                    // A role with the same name in the security context is used in place of the
                    // one just read, so screens and users share Role objects. With no security
                    // context, no roles or no match, the role read from the file is kept.
                    Role known = security == null || security.Roles == null ? null : security.Roles.Find(delegate(Role r) { return r.Name == role.Name; });
                    container.Roles.Add(known ?? role);
                }
            // The container keeps its own copy of the Screen element, roles included.
            // PersistAppSpace replaces those roles with the container's current list when it
            // saves.
            container.XmlDocument = Helpers.ToDoc(element);
            contextService.AddScreen(container);
            return container;
        }


        /// <summary>
        /// The symbols of the screen's actions that the context holds, in their places.
        /// </summary>
        public static NodeCollection LoadActionSymbols(ScreenDocumentContainer docContainer, IContextService contextService)
        {
            NodeCollection nodes = new NodeCollection();
            // As for thing views, a container without a document gives an empty collection.
            XmlElement root = docContainer.XmlDocument == null ? null : docContainer.XmlDocument.DocumentElement;
            FoundationAction action;
            // Actions the context no longer holds are skipped. Each label comes from the action's
            // current name, because no label is saved.
            foreach (XmlElement element in Helpers.Children(root == null ? null : root[XmlStrings.ActionSymbols], XmlStrings.ActionSymbol))
                if (contextService.Actions.TryGetValue(Helpers.GuidOf(element, XmlStrings.Guid), out action))
                {
                    ActionSymbol symbol = new ActionSymbol();
                    symbol.Action = action;
                    symbol.LabelText = action.Name;
                    symbol.IsContent = Helpers.Bool(element, XmlStrings.IsContent);
                    LoadPlace(symbol, element);
                    nodes.Add(symbol);
                }
            return nodes;
        }

        private static void SaveToFile(XmlDocument xmlDoc, string name, bool showDialog, IContextService contextService)
        {
            // With no AppSpace or no AppSpacePath, the path stays null and the dialog is forced,
            // because there is no folder to save into.
            string folder = contextService.AppSpace == null ? null : contextService.AppSpace.AppSpacePath;
            // The file name is the container name plus .xml, so a container named Orders saves as
            // Orders.xml in the application folder.
            string path = folder == null ? null : Path.Combine(folder, name + ".xml");
            if (showDialog || path == null)
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = "XML files (*.xml)|*.xml";
                    dialog.FileName = name + ".xml";
                    // Cancelling returns without writing anything; the container already holds the
                    // new document.
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return;
                    path = dialog.FileName;
                }
            // Save creates the file or overwrites an existing one.
            xmlDoc.Save(path);
        }

        #endregion 

        #region Views
        #endregion
        #endregion

        #region AppSpace Persisting

        /// <summary>
        /// Writes the whole application of the context to fullPathToFile (created or replaced).
        /// </summary>
        public static void PersistAppSpace(string fullPathToFile, IContextService contextService)
        {
            // The FullPath attribute is added after the document is built, so the in-memory
            // overload leaves it out.
            XmlDocument xmlDoc = PersistAppSpace(contextService);
            xmlDoc.DocumentElement.SetAttribute(XmlStrings.FullPath, fullPathToFile);
            xmlDoc.Save(fullPathToFile);
        }

        /// <summary>
        /// The application of the context as an AppSpace document: the options, data sources,
        /// Things with their relations, actions, thing views, screens, app flows, the domain
        /// diagram, the database metadata and the hidden tooltips.
        /// </summary>
        public static XmlDocument PersistAppSpace(IContextService contextService)
        {
            XmlElement root;
            // Each part is appended as its own child element. LoadAppSpace finds each one by
            // element name, not by position.
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.AppSpace, out root);
            if (contextService.Domain != null)
                Helpers.Attr(root, XmlStrings.Name, contextService.Domain.Name);
            if (contextService.DatabaseContext != null)
                Helpers.Append(root, XmlPersister.Persist(contextService.DatabaseContext));
            if (contextService.BusinessObjectContext != null)
                Helpers.Append(root, XmlPersister.Persist(contextService.BusinessObjectContext));
            if (contextService.SecurityContext != null)
                Helpers.Append(root, XmlPersister.Persist(contextService.SecurityContext));
            // A null list of data sources is written as an empty DataSources element.
            Helpers.Append(root, XmlPersister.Persist(contextService.DataSources ?? new List<DataSource>()));
            XmlElement things = Helpers.Add(root, XmlStrings.Things);
            // Each Thing brings its scalars and the relations it is the parent of, so each
            // relation appears once in the file.
            foreach (Thing thing in contextService.ThingList)
                Helpers.Append(things, XmlPersister.Persist(thing));
            XmlElement actions = Helpers.Add(root, XmlStrings.Actions);
            foreach (FoundationAction action in contextService.ActionList)
                Helpers.Append(actions, XmlPersister.Persist(action));
            XmlElement thingViews = Helpers.Add(root, XmlStrings.ThingViews);
            foreach (ThingDocumentContainer container in contextService.ThingViewList)
            {
                // A view that was never saved is written as an empty ThingView. Append imports a
                // copy, so the name and id set next go on that copy and the container's document
                // is left unchanged.
                XmlElement element = Helpers.Append(thingViews, container.XmlDocument ?? PersistThingView(new NodeCollection()));
                Helpers.Attr(element, XmlStrings.Name, container.Name);
                Helpers.Attr(element, XmlStrings.Guid, container.Id);
            }
            XmlElement screens = Helpers.Add(root, XmlStrings.Screens);
            foreach (ScreenDocumentContainer container in contextService.ScreenList)
            {
                // Screens follow the same rule: an empty Screen stands in for a missing document,
                // and attributes are set on the imported copy only.
                XmlElement element = Helpers.Append(screens, container.XmlDocument ?? PersistScreen(new NodeCollection()));
                Helpers.Attr(element, XmlStrings.Name, container.Name);
                Helpers.Attr(element, XmlStrings.Guid, container.Id);
                Helpers.Attr(element, XmlStrings.IsMaster, container.IsMaster);
                Helpers.Attr(element, XmlStrings.AutoGen, container.AutoGenerated);
                // The copied Screen element can still hold the roles it was loaded with. They are
                // removed so that only the container's current roles are written, and written
                // once.
                if (element[XmlStrings.Roles] != null)
                    element.RemoveChild(element[XmlStrings.Roles]);
                Helpers.Append(element, XmlPersister.Persist(container.Roles ?? new List<Role>()));
            }
            XmlElement appFlows = Helpers.Add(root, XmlStrings.AppFlows);
            // Each app flow is wrapped in an AppFlow element with its id and file path. A flow
            // with no document gets an empty wrapper, because Append adds nothing for null.
            foreach (KeyValuePair<Guid, AppFlowDocumentContainer> appFlow in contextService.GetAppFlows())
            {
                XmlElement element = Helpers.Add(appFlows, XmlStrings.AppFlow);
                Helpers.Attr(element, XmlStrings.Guid, appFlow.Key);
                Helpers.Attr(element, XmlStrings.FullPath, appFlow.Value.FullPath);
                Helpers.Append(element, appFlow.Value.XmlDocument);
            }
            // The domain diagram document goes inside a Domain element, and LoadAppSpace takes its
            // first child element back out.
            if (contextService.AppDocument != null)
                Helpers.Append(Helpers.Add(root, XmlStrings.Domain), contextService.AppDocument);
            if (contextService.DatabaseMetaData != null)
                Helpers.Append(root, XmlPersister.Persist(contextService.DatabaseMetaData));
            // The hidden tooltips are always written, so an empty ToolTips element means none are
            // hidden.
            Helpers.Append(root, XmlPersister.Persist(contextService.HiddenToolTips));
            return xmlDoc;
        }

        #endregion

        #region AppSpace Loading

        /// <summary>
        /// Reads the application file into the context, which should hold no application and
        /// whose action types are loaded. Missing parts leave theirs empty (the options take the
        /// user's defaults); a file of another kind gives an ArgumentException with
        /// ExceptionMessages.XmlRootNotCorrectType.
        /// </summary>
        public static void LoadAppSpace(string fullPathToFile, IContextService contextService)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Load throws for a missing file or malformed XML before the context is touched. Root
            // then requires an AppSpace root.
            xmlDoc.Load(fullPathToFile);
            XmlElement root = Helpers.Root(xmlDoc, XmlStrings.AppSpace);
            // From here on the context is overwritten part by part, so an exception further down
            // leaves it partly filled.
            contextService.AppSpace = new AppSpace(fullPathToFile);
            contextService.Domain = new Domain(Helpers.Str(root, XmlStrings.Name));
            // Each of these loaders, given null for a missing element, falls back to the user's
            // default settings or to plain defaults.
            contextService.DatabaseContext = XmlPersister.LoadDatabaseContext(root[XmlStrings.DatabaseContext]);
            contextService.BusinessObjectContext = XmlPersister.LoadBusinessObjectContext(root[XmlStrings.BusinessObjectContext]);
            contextService.SecurityContext = XmlPersister.LoadSecurityContext(root[XmlStrings.SecurityContext]);
            contextService.DataSources = root[XmlStrings.DataSources] == null ? new List<DataSource>() : XmlPersister.LoadDataSources(root[XmlStrings.DataSources]);
            // This scratch domain holds the loaded Things so LoadRelation can find both ends of a
            // relation by id. It is separate from the Domain set on the context above.
            Domain loaded = new Domain();
            List<XmlElement> thingNodes = Helpers.Children(root[XmlStrings.Things], XmlStrings.Thing);
            foreach (XmlElement thingNode in thingNodes)
                loaded.Things.Add(contextService.AddThing(XmlPersister.LoadThing(thingNode)));
            // Relations are read in a second pass over the same elements because a relation can
            // point to a Thing that comes later in the file. In a single pass, LoadRelation would
            // throw BusinessObjectNotInDomain for such a relation.
            foreach (XmlElement thingNode in thingNodes)
                foreach (XmlElement relationNode in Helpers.Children(thingNode, XmlStrings.Relation))
                    XmlPersister.LoadRelation(relationNode, loaded);
            // A null actions map is passed, so LoadAction only returns the action and AddAction
            // registers it. Action type names are resolved against the context's loaded action
            // types.
            foreach (XmlElement actionNode in Helpers.Children(root[XmlStrings.Actions], XmlStrings.Action))
                contextService.AddAction(XmlPersister.LoadAction(actionNode, null, contextService.GetActionTypes()));
            // Thing views are registered by LoadThingViewContainer itself, so the returned
            // containers are not needed here.
            foreach (XmlElement viewNode in Helpers.Children(root[XmlStrings.ThingViews], XmlStrings.ThingView))
                LoadThingViewContainer(viewNode, contextService);
            // The security context is already set at this point, so screens can match their roles
            // to its Role objects.
            foreach (XmlElement screenNode in Helpers.Children(root[XmlStrings.Screens], XmlStrings.Screen))
                LoadScreenDocumentContainer(screenNode, contextService);
            foreach (XmlElement flowNode in Helpers.Children(root[XmlStrings.AppFlows], XmlStrings.AppFlow))
            {
                // Without a FullPath attribute, the container's path falls back to the AppFlow
                // element name plus .xml.
                AppFlowDocumentContainer container = new AppFlowDocumentContainer(Helpers.Str(flowNode, XmlStrings.FullPath) ?? XmlStrings.AppFlow + ".xml");
                container.Id = Helpers.GuidOf(flowNode, XmlStrings.Guid);
                // The flow document is a copy of the first child element. An empty wrapper gives a
                // null document.
                container.XmlDocument = Helpers.ToDoc(Helpers.Children(flowNode, null).Find(delegate(XmlElement e) { return true; }));
                contextService.AddAppFlow(container.Id, container);
            }
            XmlElement domain = root[XmlStrings.Domain];
            // Without a Domain element the diagram document is null. Otherwise it is a copy of the
            // Domain element's first child.
            contextService.AppDocument = domain == null ? null : Helpers.ToDoc(Helpers.Children(domain, null).Find(delegate(XmlElement e) { return true; }));
            // Metadata is loaded after Things, relations and actions because LoadMetadataObject
            // looks up its Thing, Scalar or Relation in the context and throws when one is
            // missing.
            if (root[XmlStrings.DatabaseMetadata] != null)
                contextService.DatabaseMetaData = XmlPersister.LoadDatabaseMetadata(root[XmlStrings.DatabaseMetadata], contextService);
            // Without a ToolTips element nothing is hidden here, and the default settings are not
            // read in that case.
            if (root[XmlStrings.ToolTips] != null)
                XmlPersister.LoadToolTips(root[XmlStrings.ToolTips], contextService);
        }
        #endregion

        #region Defaults
        /// <summary>
        /// The file sits in a Foundations subfolder of the user's application data folder.
        /// </summary>
        private static string _defaultSettingsFile = Path.Combine(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Foundations"), "DefaultSettings.xml");

        /// <summary>
        /// The user's default settings file (in the user's application data folder), which new
        /// applications take their options and hidden tooltips from.
        /// </summary>
        public static string DefaultSettingsFile
        {
            get { return _defaultSettingsFile; }
            // Every read and write of the default settings uses this path, so changing it moves
            // both.
            set { _defaultSettingsFile = value; }
        }

        /// <summary>
        /// All four overloads take reference types, so a call with a bare null literal is ambiguous
        /// and will not compile; cast the argument. Each replaces its part of the default settings
        /// file and keeps the others.
        /// </summary>
        public static void PersistDefaultSettings(List<string> hiddenToolTips)
        {
            // Each overload wraps its part as one element. The root name of that element is the
            // key PersistDefaultSetting replaces, so each overload overwrites only its own part.
            PersistDefaultSetting(XmlPersister.Persist(hiddenToolTips));
        }

        public static void PersistDefaultSettings(DatabaseContext databaseContext)
        {
            PersistDefaultSetting(XmlPersister.Persist(databaseContext));
        }

        public static void PersistDefaultSettings(BusinessObjectContext businessObjectContext)
        {
            PersistDefaultSetting(XmlPersister.Persist(businessObjectContext));
        }

        public static void PersistDefaultSettings(FoundationBlocks.Security.SecurityContext securityObjectContext)
        {
            PersistDefaultSetting(XmlPersister.Persist(securityObjectContext));
        }

        private static void PersistDefaultSetting(XmlDocument setting)
        {
            // A missing file, or one whose root is not DefaultSettings, gives null, and a new
            // DefaultSettings document is started. Saving then overwrites that file, and its
            // earlier content is not carried over.
            XmlDocument xmlDoc = LoadDefaultSettings();
            XmlElement root;
            if (xmlDoc == null)
                xmlDoc = Helpers.NewDoc(XmlStrings.DefaultSettings, out root);
            else
                root = xmlDoc.DocumentElement;
            // Parts are replaced by the root name of the new setting. For example, with a file
            // holding a database context and tooltips, saving a new database context drops the old
            // one and keeps the tooltips.
            XmlElement old = root[setting.DocumentElement.Name];
            if (old != null)
                root.RemoveChild(old);
            Helpers.Append(root, setting);
            // The folder is created first because Save cannot create it. GetFullPath resolves a
            // relative path set through DefaultSettingsFile against the current directory.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_defaultSettingsFile)));
            xmlDoc.Save(_defaultSettingsFile);
        }

        /// <summary>
        /// The element of that name in the default settings file, or null when there is none.
        /// </summary>
        internal static XmlElement LoadDefaultSetting(string name)
        {
            // The file is read again on each call, so the element reflects the latest save.
            XmlDocument xmlDoc = LoadDefaultSettings();
            return xmlDoc == null ? null : xmlDoc.DocumentElement[name];
        }

        private static XmlDocument LoadDefaultSettings()
        {
            if (!File.Exists(_defaultSettingsFile))
                return null;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(_defaultSettingsFile);
            // A file with any other root is treated as if there were no file.
            return xmlDoc.DocumentElement != null && xmlDoc.DocumentElement.Name == XmlStrings.DefaultSettings ? xmlDoc : null;
        }
        #endregion
    }
}
