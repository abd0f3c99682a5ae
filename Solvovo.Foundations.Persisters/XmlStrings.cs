/*
 * Gathers fixed name strings as public constants, one per name, so that every use of a name shares
 * one spelling. Where these strings are matched as XML names, the match is case-sensitive, so
 * "Key" and "key" are different names. Each member is a const, so code compiled against it keeps
 * its own copy of the value. After a value changes, every assembly that uses it must be rebuilt,
 * or the assemblies will disagree. A lookup by a changed value also stops finding XML that was
 * written with the old value.
 */
namespace Solvovo.Foundations.Persisters
{
	/// <summary>
	/// Inside this class the simple names Guid and Type mean these strings and not System.Guid or
	/// System.Type, so code added here must write the system types in full.
	/// </summary>
	public static class XmlStrings
	{

		/// <summary>
		/// Singular and plural forms such as Scalar and Scalars or Thing and Things differ only by
		/// a trailing s. Picking the wrong one of a pair still compiles but names a different
		/// string.
		/// </summary>
		public const string Scalar = "Scalar";
		public const string ParentThingGuid = "parentThingGuid";
		public const string ChildThingGuid = "childThingGuid";
		public const string Name = "name";
		public const string IsValid = "isValid";
		public const string Nullable = "nullable";
		public const string Scalars = "Scalars";
		public const string ScalarSize = "scalarSize";
		public const string Thing = "Thing";
		/// <summary>
		/// The value is the lower-case guid, unlike BusinessObjectGuid further down, whose value
		/// keeps its capitals.
		/// </summary>
		public const string Guid = "guid";
		public const string RootThingGuid = "rootThingGuid";
		public const string RootScalars = "RootScalars";
		public const string RootEnums = "RootEnums";
		public const string ScalarFields = "ScalarFields";
		public const string Enums = "Enums";
		public const string Relation = "Relation";
		public const string Field = "Field";
		public const string Type = "type";
		public const string TypeName = "typeName";
		public const string Action = "Action";
		public const string XmlConfig = "XmlConfig";
		public const string ActionType = "ActionType";
		public const string AssemblyInfo = "AssemblyInfo";
		public const string Renderer = "Renderer";
		public const string Wizard = "Wizard";
		public const string AssemblyLocation = "assemblyLocation";
		public const string Classification = "classification";
		public const string Image = "image";
		public const string SelectedFields = "SelectedFields";
		public const string SelectedField = "SelectedField";
		public const string SelectedFieldLinks = "SelectedFieldLinks";
		/// <summary>
		/// Key keeps a capital K in its value, unlike most short names here, such as name or type.
		/// </summary>
		public const string Key = "Key";
		public const string Points = "Points";
		public const string Point = "Point";
		public const string FullPath = "fullPath";
		public const string X = "x";
		public const string Y = "y";
		public const string ThingSymbols = "ThingSymbols";
		public const string ThingSymbol = "ThingSymbol";
		public const string Things = "Things";
		public const string ThingView = "ThingView";
		public const string ThingViews = "ThingViews";
		public const string Connectors = "Connectors";
		public const string Connector = "Connector";
		public const string Width = "width";
		public const string Height = "height";
		public const string Screen = "Screen";
		public const string IsMaster = "isMaster";
		public const string Screens = "Screens";
		public const string ActionSymbol = "ActionSymbol";
		public const string IsContent = "isContent";
		public const string Actions = "Actions";
		public const string AppSpace = "AppSpace";
		public const string AutoGen = "AutoGen";
		public const string Context = "Context";
		public const string Search = "Search";
		public const string Results = "Results";
		public const string HasDetails = "hasDetails";
		public const string Details = "Details";
		public const string SearchActionContext = "SearchActionContext";
		public const string SearchActionConfiguration = "SearchActionConfiguration";
		public const string ResultsContext = "ResultsContext";
		public const string SearchContext = "SearchContext";
		public const string Domain = "Domain";
		public const string Text = "Text";
		public const string Navigation = "Navigation";
		public const string Hyperlink = "Hyperlink";
		public const string Url = "Url";
		public const string ScreenId = "screenId";
		public const string Mode = "mode";
		public const string ButtonType = "buttonType";
		public const string Button = "Button";
		public const string CreateEvents = "createEvents";
		public const string Readonly = "readonly";
		public const string UseDeleteColumn = "useDeleteColumn";
		public const string DataSources = "DataSources";
		public const string DataSource = "DataSource";
		public const string DatabaseName = "databaseName";
		public const string WindowsAuth = "windowsAuth";
		public const string UserId = "userId";
		/// <summary>
		/// Only a name is held here; the value of this constant is the word password, not a
		/// credential.
		/// </summary>
		public const string Password = "password";
		public const string CreateNew = "createNew";
		public const string DatabasePath = "databasePath";
		public const string ConnectionString = "connectionString";
		public const string DatabaseContext = "DatabaseContext";
		public const string DatabaseFileSize = "databaseFileSize";
		public const string DatabaseLogFileSize = "databaseLogFileSize";
		public const string TablePrefix = "tablePrefix";
		public const string PrimaryKeyPrefix = "primaryKeyPrefix";
		public const string GeneratePrimaryKey = "generatePrimaryKey";
		public const string PrimaryKeySuffix = "primaryKeySuffix";
		public const string JoinTablePkName = "joinTablePkName";
		public const string PrimaryKeyScalarType = "primaryKeyScalarType";
		public const string JoinTablePrefix = "joinTablePrefix";
		public const string JoinTableSeparator = "joinTableSeparator";
		/// <summary>
		/// The prefix and separator names come in pairs, for join tables and for foreign key names.
		/// Each is a separate string, so the two members of a pair must not be swapped.
		/// </summary>
		public const string ForeignKeyNamePrefix = "foreignKeyNamePrefix";
		public const string ForeignKeyNameSeparator = "foreignKeyNameSeparator";
		public const string StoredProcedurePrefix = "storedProcedurePrefix";
		public const string BusinessObjectContext = "BusinessObjectContext";
		public const string Namespace = "namespace";
		public const string ClassAccessibility = "classAccessibility";
		public const string MemberAccessibility = "memberAccessibility";
		public const string MemberPrefix = "memberPrefix";
		public const string PropertyAccessibility = "propertyAccessibility";
		public const string CreateGetters = "createGetters";
		public const string CreateSetters = "createSetters";
		/// <summary>
		/// The value, SecurityObjectContext, differs from the member name, so a text search for one
		/// will not find the other.
		/// </summary>
		public const string SecurityContext = "SecurityObjectContext";
		/// <summary>
		/// The value is the full word AuthorizationMode, not the shortened member name.
		/// </summary>
		public const string AuthMode = "AuthorizationMode";
		public const string Users = "Users";
		public const string User = "User";
		public const string Roles = "Roles";
		public const string Role = "Role";
		public const string Validations = "Validations";
		public const string Validation = "Validation";
		public const string LowerUnit = "lowerUnit";
		public const string UpperUnit = "upperUnit";
		public const string ScalarType = "scalarType";
		public const string LowerBound = "lowerBound";
		public const string UpperBound = "upperBound";
		public const string LowerBoundType = "lowerBoundType";
		public const string UpperBoundType = "upperBoundType";
		public const string PropertyToCompare = "propertyToCompare";
		public const string Operator = "operator";
		public const string CharacterSet = "characterSet";
		public const string ContainsCharacters = "containsCharacters";
		/// <summary>
		/// Both RegEx values are capitalised, unlike the camel-case names around them such as
		/// validString.
		/// </summary>
		public const string RegEx = "RegEx";
		public const string RegExOptions = "RegExOptions";
		public const string ValidString = "validString";
		public const string InvalidString = "invalidString";
		public const string DatabaseMetadata = "DatabaseMetadata";
		public const string MetadataObject = "MetadataObject";
		public const string Server = "Server";
		public const string TableName = "TableName";
		public const string BusinessObjectType = "BusinessObjectType";
		public const string BusinessObjectGuid = "BusinessObjectGuid";
		public const string BusinessObjectThingGuid = "BusinessObjectThingGuid";
		public const string MethodDecorator = "MethodDecorator";
		public const string MethodDecorators = "MethodDecorators";
		
		/// <summary>
		/// ToolTips and ToolTip form one more plural and singular pair, like MethodDecorators and
		/// MethodDecorator just above.
		/// </summary>
		public const string ToolTips = "ToolTips";
		public const string ToolTip = "ToolTip";
		public const string UseGridItemLink = "useGridItemLink";
		public const string GridItemSelectColumn = "gridItemSelectColumn";
		public const string GridItemAttributeId = "gridItemAttributeId";
		public const string GridItemScreenId = "gridItemScreenId";
		public const string UseAddNew = "useAddNew";
		public const string AddNewUseDetailsView = "addNewUseDetailsView";
		public const string AddNewScreenId = "addNewScreenId";
		public const string ImageLocation = "imageLocation";
		/// <summary>
		/// These plurals pair with ActionType and ActionSymbol, which are declared further up.
		/// </summary>
		public const string ActionTypes = "ActionTypes";
		public const string ActionSymbols = "ActionSymbols";
		public const string AppFlows = "AppFlows";
		public const string AppFlow = "AppFlow";
		public const string SortOrder = "sortOrder";
		public const string LinkScalarGuid = "linkScalarGuid";
		public const string SqlDatabaseCreateFilePrefix = "sqlDatabaseCreateFilePrefix";
		/// <summary>
		/// The two file prefix names differ only by the DbObjects part of their values, so a typo
		/// between them still compiles.
		/// </summary>
		public const string SqlDatabaseCreateDbObjectsFilePrefix = "sqlDatabaseCreateDbObjectsFilePrefix";
		/// <summary>
		/// The root of the user's default settings file.
		/// </summary>
		public const string DefaultSettings = "DefaultSettings";

	}
}
