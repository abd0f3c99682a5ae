/*
 * Turns a search action's configuration into the generated code for an ASP.NET search user
 * control. The constructor loads the search context, finds the deepest Thing in the first results
 * chain and, when a details view is configured, builds a nested details-view renderer. Methods
 * tagged with CodeBlockProvider return page directives, tags, CSS and, for the main results Thing
 * only, persister, data-controller and stored-procedure text built from templates. GenerateCode
 * writes the .ascx markup and code-behind and then merges in the details view's files. The static
 * helpers build the SELECT, FROM and WHERE pieces of the search SQL from the selected fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Midevia.Css;
using Solvovo.Foundations.Utilities.CSharp;
using Solvovo.Foundations.Utilities.SqlServer2K5;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Utilities.General;

namespace Midevia.Action
{
    public class BasicSearchActionRenderer : ActionRendererBase
    {

		#region Fields (4) 

        /// <summary>
        /// Search, results and details-view settings read from the action's XML configuration;
        /// every render method reads from it.
        /// </summary>
        private readonly SearchActionContext _searchActionContext;
        /// <summary>
        /// Built only when the search context has a details view and stays null otherwise, so each
        /// use is guarded by HasDetailsView.
        /// </summary>
        private readonly DetailsViewActionRenderer _detailsViewActionRenderer;
    
        /// <summary>
        /// The Thing at the deepest level of the first results chain, or the results root Thing
        /// when no results fields are selected. Render methods compare Thing ids against it to
        /// decide whether to emit output.
        /// </summary>
        private readonly Thing _resultsMainThing;
        /// <summary>
        /// The SelectedField that holds _resultsMainThing; it stays null when the main Thing falls
        /// back to the root Thing.
        /// </summary>
        private readonly SelectedField _resultsMainSelectedField;

		#endregion Fields 

		#region Constructors (1) 

        public BasicSearchActionRenderer(FoundationAction action, CodeBroker codeBroker, RenderContext renderContext)
            : base(action, codeBroker, renderContext)
		{
			_searchActionContext = ContextPersister.LoadSearchContext(_action.XmlActionConfig, _renderContext.Domain);
			// Only the first chain is walked. Each pass overwrites both fields, so the last
			// non-null link wins. For a chain Customer -> Order -> OrderLine, the main Thing ends
			// up as OrderLine.
			if (_searchActionContext.ResultsContext.SelectedFields.SelectedFieldsList.Count > 0)
			{
				SelectedField field = _searchActionContext.ResultsContext.SelectedFields.SelectedFieldsList[0];
				while (field != null)
				{
					_resultsMainThing = field.Thing;
					_resultsMainSelectedField = field;
					field = field.Child;
				}
			}
			else
			{
				// With no selected fields the search targets the root Thing itself, and
				// _resultsMainSelectedField keeps its default null.
				_resultsMainThing = _searchActionContext.ResultsContext.SelectedFields.RootThing;
			}
			if (_searchActionContext.HasDetailsView)
			{
				// The details view gets its own action, named after this one plus "DetailsView",
				// whose XML configuration is the serialized details-view context.
				FoundationAction detailsViewAction = new FoundationAction();
                detailsViewAction.Name = _action.Name + "DetailsView";
				detailsViewAction.XmlActionConfig = ContextPersister.PersistDetailsViewContext(_searchActionContext.DetailsViewContext);
				// A separate broker is loaded with the paths code foundation from
				// Midevia.Paths.dll, so the nested renderer can resolve path code blocks on its
				// own.
				CodeBroker broker = new CodeBroker();
				broker.RegisterCodeFoundation(CodeFoundationBase.LoadCodeFoundation("Midevia.Paths.dll", "PathsCodeFoundation", broker, _renderContext));
                _detailsViewActionRenderer = new DetailsViewActionRenderer(detailsViewAction, broker, _renderContext);
                // This matches the "Controls\\" base path used in RenderHeader, so both controls
                // register from the same folder.
                _detailsViewActionRenderer.BasePath = "Controls\\";
            }
		}

		#endregion Constructors 

		#region Properties (1) 

        /// <summary>
        /// Setting this changes the action used for names and CSS ids in later render calls. The
        /// contexts loaded in the constructor are not reloaded.
        /// </summary>
        public FoundationAction Action
        {
            get { return _action; }
            set { _action = value; }
        } 

		#endregion Properties 

		#region Methods (18) 

		// Public Methods (10) 

        [CodeBlockProvider("ActionASPPageHeader")]
        public string RenderHeader()
        {
            // Builds an ASP.NET Register directive for the control at Controls\<PascalName> plus
            // the user-control extension. It uses the "AVF" tag prefix that RenderToScreen also
            // emits, so the page tag resolves to this control.
            string pascalCaseControlName = GenericUtils.GetPascalCaseName(_action.Name);
            string basePath = "Controls\\";
            string pathToControl = basePath + pascalCaseControlName + Extensions.UserControl;
            string html = string.Format("<%@ Register Src=\"{0}\" TagName=\"{1}\" TagPrefix=\"{2}\" %>", pathToControl, pascalCaseControlName, "AVF");

            return html;
        }

        [CodeBlockProvider("ActionASPPageTag")]
        public string RenderToScreen()
        {
            // For an action whose Pascal-case name is OrderSearch, this gives <AVF:OrderSearch
            // ID="<CssId>" runat="server" /> followed by a newline. The ID is the action's CssId,
            // which the generated handlers later call Search() on.
            string pascalCaseControlName = GenericUtils.GetPascalCaseName(_action.Name);

            string renderToScreenHtml = string.Format(
                "<{0}:{1} ID=\"{2}\" runat=\"server\" />{3}",
                "AVF",
                pascalCaseControlName,
                _action.CssId,
                Environment.NewLine);

            return renderToScreenHtml;
        }

        public List<String> GetScreenUsingStatements()
        {
            // Returns a new empty list on every call, so this control adds no using directives to
            // the page.
            List<String> statements = new List<String>();
			return statements;
		}

        public string RenderToScreenCodeBehind()
		{
			StringBuilder renderToScreenCodeBehind = new StringBuilder();

            // The generated handlers re-run the search after the details view raises its events,
            // so that the grid reflects the saved or created record. The Changed handler is
            // emitted only when a Save button exists, and the Created handler only when an Insert
            // button exists.
            if (_searchActionContext.HasDetailsView)
            {
				if (_searchActionContext.DetailsViewContext.Buttons.ContainsKey(DetailsViewButtonAction.Save))
				{
					// The handler name is the Pascal-case form of the action name plus
					// "DetailsView", an underscore, the details Thing's class name, and "Changed".
					// The typed EventArgs use that same class.
					renderToScreenCodeBehind.AppendLine(
						 GenericUtils.GetTabStops(0) + "protected void " + GenericUtils.GetPascalCaseName(_action.Name + "DetailsView") + "_" + ClassUtils.GetClassName(_searchActionContext.DetailsViewContext.Thing) + "Changed(object sender, EventArgs<"+ ClassUtils.GetClassName(_searchActionContext.DetailsViewContext.Thing) +"> e)");
					renderToScreenCodeBehind.AppendLine(
						GenericUtils.GetTabStops(0) + "{");
					renderToScreenCodeBehind.AppendLine(
						GenericUtils.GetTabStops(1) + _action.CssId + ".Search();");
					renderToScreenCodeBehind.AppendLine(
						GenericUtils.GetTabStops(0) + "}");
					renderToScreenCodeBehind.AppendLine();
				}

				if (_searchActionContext.DetailsViewContext.Buttons.ContainsKey(DetailsViewButtonAction.Insert))
				{ 
					 // This follows the same naming as the Changed handler but ends in "Created".
					 renderToScreenCodeBehind.AppendLine(
						 GenericUtils.GetTabStops(0) + "protected void " + GenericUtils.GetPascalCaseName(_action.Name + "DetailsView") + "_" + ClassUtils.GetClassName(_searchActionContext.DetailsViewContext.Thing) + "Created(object sender, EventArgs<" + ClassUtils.GetClassName(_searchActionContext.DetailsViewContext.Thing) + "> e)");
					 renderToScreenCodeBehind.AppendLine(
						GenericUtils.GetTabStops(0) + "{");
					 renderToScreenCodeBehind.AppendLine(
						GenericUtils.GetTabStops(1) + _action.CssId + ".Search();");
					 renderToScreenCodeBehind.AppendLine(
						GenericUtils.GetTabStops(0) + "}");
					 renderToScreenCodeBehind.AppendLine();
				}
			}

			return renderToScreenCodeBehind.ToString();
		}

        [CodeBlockProvider("PersisterCode")]
        public string RenderPersisterCode(Guid id)
        {
            // Only the main results Thing gets persister code. For every other Thing id the empty
            // string is returned, so a caller iterating over all Things gets a single search
            // persister.
            if (id == _resultsMainThing.Id)
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("SearchFields", _searchActionContext.SearchContext.SelectedFields);
                data.Add("ResultsFields", _searchActionContext.ResultsContext.SelectedFields);
                data.Add("ResultsMainThing", _resultsMainThing);
                data.Add("ResultsMainSelectedField", _resultsMainSelectedField);
                // The name from GetSprocName here must match the one RenderStoredProcedure's
                // template creates, because both start from the same action name and prefix.
                data.Add("StoredProcedureName", GetSprocName(_action.Name, _renderContext.DatabaseContext.StoredProcedurePrefix));
                return ProcessTemplate(Templates.BasicSearchPersisterCode, data);
            }
            return string.Empty;
        }

        public override FileDictionary<string> GenerateCode()
        {
            // The action's own files are produced first. The details view's files are then merged
            // into the same dictionary, which is the one returned.
            GenerateActionCode(_renderContext);

            if (_searchActionContext.HasDetailsView)
            {
                _fileDictionary.Merge(_detailsViewActionRenderer.GenerateCode());
            }

            return _fileDictionary;
        }

        [CodeBlockProvider("StoredProcedures")]
        public string RenderStoredProcedure(Guid id)
        {
            // As with the persister, the script is produced only for the main results Thing.
            if (id == _resultsMainThing.Id)
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("SearchFields", _searchActionContext.SearchContext.SelectedFields);
                data.Add("ResultsFields", _searchActionContext.ResultsContext.SelectedFields);
                data.Add("ActionName", _action.Name);
                data.Add("Context", _renderContext.DatabaseContext);
                // Only the first configured data source's database name is passed to the script
                // template.
                data.Add("DatabaseName", _renderContext.DataSources[0].Database);

                return ProcessTemplate(Templates.BasicSearchDbScripts, data);
            }
            return string.Empty;
        }

        [CodeBlockProvider("DataControllerCode")]
        public string RenderDataControllerCode(Guid id)
        {
            // As with the other providers, code is produced only for the main results Thing.
            if (id == _resultsMainThing.Id)
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("SearchFields", _searchActionContext.SearchContext.SelectedFields);
                data.Add("ResultsFields", _searchActionContext.ResultsContext.SelectedFields);
                data.Add("ResultsMainThing", _resultsMainThing);

                return ProcessTemplate(Templates.BasicSearchDataController, data);
            }
            return string.Empty;
        }

        [CodeBlockProvider("CssScreen")]
        public CssBlockList GenerateScreenCssCode()
        {
            CssBlockList cssBlocks = new CssBlockList();

            // The "#" prefix makes this an id block keyed by the action's CssId, matching the ID
            // given to the control tag in RenderToScreen.
            cssBlocks.Add(new CssBlock(_action.CssId, "\tborder: solid 1px #CCCCCC;\r\n\tpadding:7px;", "#"));

            return cssBlocks;
        }

        [CodeBlockProvider("CssGlobal")]
        public CssBlockList GenerateGlobalCssCode()
        {
            CssBlockList cssBlocks = new CssBlockList();

            // The "." prefix marks these as class blocks, with bodies taken from CssDefault by the
            // same key, for the grid the search results are shown in.
            cssBlocks.Add(new CssBlock("grid", CssDefault.GetStyle("grid"), "."));
            cssBlocks.Add(new CssBlock("gridRowHeader", CssDefault.GetStyle("gridRowHeader"), "."));
            cssBlocks.Add(new CssBlock("gridRow", CssDefault.GetStyle("gridRow"), "."));
            cssBlocks.Add(new CssBlock("gridItem", CssDefault.GetStyle("gridItem"), "."));
            cssBlocks.Add(new CssBlock("gridRowAlternating", CssDefault.GetStyle("gridRowAlternating"), "."));
            cssBlocks.Add(new CssBlock("gridRowFooter", CssDefault.GetStyle("gridRowFooter"), "."));
            cssBlocks.Add(new CssBlock("gridRowFooter input", CssDefault.GetStyle("buttonInput"), "."));

            if (_searchActionContext.HasDetailsView)
            {
                // The details view's global styles are appended to the grid styles.
                cssBlocks.AddRange(_detailsViewActionRenderer.GenerateGlobalCssCode());
            }

            return cssBlocks;
        }

		// Helper Methods (8) 

        public static string GetSelectStatement(SelectedFields resultsFields, DatabaseContext context)
		{
			// The column list is built in three passes: root-Thing scalars, then columns for the
			// root Thing's relations, then every level of each selected chain. Each entry ends in
			// ", ", and the trailing separator is cut at the end.
			StringBuilder selectStatement = new StringBuilder();

			if (resultsFields.RootThingScalarFields.Count > 0)
			{
				foreach (Scalar s in resultsFields.RootThingScalarFields.Values) 
				{
					// Each scalar becomes [table]<separator>[column] AS alias, qualified by the
					// root Thing's table.
					selectStatement.Append(string.Format("[{0}]{1}[{2}] AS {3}{4}",
								SqlServerDbUtils.GetTableName(resultsFields.RootThing, context),
								SqlServerDbUtils.GetSqlObjectSeparator(),
								SqlServerDbUtils.GetColumnName(s),
								SqlServerDbUtils.GetColumnAliasName(s),
								", "
								));
				}
			}

			foreach (Relation r in resultsFields.RootThing.RelatedThings.Values)
			{
				// An enumeration relation adds the enumeration's column on the root table. The
				// alias combines the enumeration and its parent Thing.
				if (r.ChildThing != null && r.ChildThing.ThingType == ThingType.Enumeration)
				{
					selectStatement.AppendFormat("[{0}]{1}[{2}] AS {3}{4}",
						SqlServerDbUtils.GetTableName(resultsFields.RootThing, context),
						SqlServerDbUtils.GetSqlObjectSeparator(),
						SqlServerDbUtils.GetEnumColumnNameForTable(r.ChildThing),
						SqlServerDbUtils.GetEnumColumnNameAlias(r.ChildThing, r.ParentThing),
						", "
					);
                }
                else if (r.RelationType == RelationType.OneToMany && !GenericUtils.IsManyToOne(resultsFields.RootThing, r))
				{
					Thing theRelatedThing = GenericUtils.GetRelatedThing(resultsFields.RootThing, r);
					// The foreign key taken is the first key of whichever side of the relation is
					// not the root Thing. For example, if the root Thing is the child, the
					// parent's key names the column.
					if (r.ChildThing.Equals(resultsFields.RootThing))
					{
						theRelatedThing = r.ParentThing;
					}
					else
					{
						theRelatedThing = r.ChildThing;
					}

					// Unlike the other entries, this foreign-key column is added without an AS
					// alias.
					selectStatement.AppendFormat("[{0}]{1}[{2}]{3}",
						SqlServerDbUtils.GetTableName(resultsFields.RootThing, context),
						SqlServerDbUtils.GetSqlObjectSeparator(),
						SqlServerDbUtils.GetForeignKeyColumnName(theRelatedThing.Keys[0]),
						", "
					);
				}
				else if (r.RelationType == RelationType.OneToOne)
				{
					// For a one-to-one relation, the related Thing's first key gives both the
					// foreign-key column on the root table and its alias.
					Thing theRelatedThing = GenericUtils.GetRelatedThing(resultsFields.RootThing, r);
					selectStatement.Append(string.Format("[{0}]{1}[{2}] AS {3}{4}",
								SqlServerDbUtils.GetTableName(resultsFields.RootThing, context),
								SqlServerDbUtils.GetSqlObjectSeparator(),
								SqlServerDbUtils.GetForeignKeyColumnName(theRelatedThing.Keys[0]),
								SqlServerDbUtils.GetColumnAliasName(theRelatedThing.Keys[0]),
								", "
								)
					);

				}
			}
			
            foreach (SelectedField field in resultsFields.SelectedFieldsList)
			{
				selectStatement.Append(GetSelectedFieldNamesForSelect(field, context));
			}

			if (selectStatement.Length > 0)
			{
				// This drops the final ", ". For example, "[T]<sep>[A] AS A, [T]<sep>[B] AS B, "
				// becomes "... AS A, [T]<sep>[B] AS B".
				return selectStatement.ToString(0, selectStatement.Length - 2);
			}

			// This marker text is returned in place of a column list when all three passes
			// appended nothing.
			return "ERROR! No fields selected for select statement;";
		}

		/// <summary>
		/// Walks the chain from the given field down through Child links. At each level it emits
		/// that level's scalars and enumeration columns, qualified by that level's own table, each
		/// followed by ", " for the caller to trim.
		/// </summary>
		private static string GetSelectedFieldNamesForSelect(SelectedField field, DatabaseContext context)
        {
            StringBuilder statement = new StringBuilder();
            SelectedField workingField = field;
            while (workingField != null)
            {
                string tableName = SqlServerDbUtils.GetTableName(workingField.Thing, context);

                if (workingField.ScalarFields.Count > 0)
                {
                    foreach (Scalar s in workingField.ScalarFields.Values)
                    {
                        statement.Append(string.Format("[{0}]{1}[{2}] AS {3}{4}",
                                tableName,
                                SqlServerDbUtils.GetSqlObjectSeparator(),
                                SqlServerDbUtils.GetColumnName(s),
                                SqlServerDbUtils.GetColumnAliasName(s),
                                ", "
                                )
                        );
                    }
                }

                if (workingField.Enumerations.Count > 0)
                {
                    foreach (Relation r in workingField.Enumerations)
                    {
                        statement.Append(string.Format("[{0}]{1}[{2}] AS {3}{4}",
                            tableName,
                            SqlServerDbUtils.GetSqlObjectSeparator(),
                            SqlServerDbUtils.GetEnumColumnNameForTable(r.ChildThing),
                            SqlServerDbUtils.GetEnumColumnNameAlias(r.ChildThing, r.ParentThing),
                            ", "
                        )
                        );
                    }
                }
                workingField = workingField.Child;
            }
            return statement.ToString();
        }

        /// <summary>
        /// The FROM clause starts at the root table and adds one inner join for each non-root Thing
        /// in every results chain, then in every search chain. A Thing that appears more than once
        /// (in both lists, say) is joined once.
        /// </summary>
        public static string GetFromStatement(SelectedFields resultsFields, SelectedFields searchFields, DatabaseContext context)
		{
			StringBuilder fromStatement = new StringBuilder();
			// The root table comes first. Every join is then added on its own line after it.
			fromStatement.Append("[" + SqlServerDbUtils.GetTableName(resultsFields.RootThing, context) + "]");
			List<Thing> joinedThings = new List<Thing>();

			foreach (SelectedField f in resultsFields.SelectedFieldsList)
			{
				SelectedField t = f;

				while (t != null)
				{
					// Root-level fields are already covered by the opening table, so only deeper
					// Things add a join. The join uses the field's relation and the Thing on its
					// other side.
					if (t.Thing != resultsFields.RootThing && !joinedThings.Contains(t.Thing))
					{
						joinedThings.Add(t.Thing);
						fromStatement.Append(Environment.NewLine);
						fromStatement.Append(SqlServerDbUtils.GetInnerJoinStatement(t.Relation, GenericUtils.GetRelatedThing(t.Thing, t.Relation), context));
					}
					t = t.Child;
				}
			}

			// Search-chain Things are joined too, so the WHERE clause can reference their tables
			// even when no column from them is selected.
			foreach (SelectedField f in searchFields.SelectedFieldsList)
			{
				SelectedField t = f;
				while (t != null)
				{
					if (t.Thing != resultsFields.RootThing && !joinedThings.Contains(t.Thing))
					{
						joinedThings.Add(t.Thing);
						fromStatement.Append(Environment.NewLine);
						fromStatement.Append(SqlServerDbUtils.GetInnerJoinStatement(t.Relation, GenericUtils.GetRelatedThing(t.Thing, t.Relation), context));
					}
					t = t.Child;
				}
			}
			return fromStatement.ToString();
		}

		public static string GetWhereStatement(SelectedFields searchFields, DatabaseContext context)
		{
			// All conditions are joined with OR, so a row matches when any one search parameter
			// matches. Each parameter is named @<column>, which ties it to the column name.
			StringBuilder whereStatement = new StringBuilder();
			foreach (Scalar s in searchFields.RootThingScalarFields.Values)
			{
				// String columns use a prefix match. With column Name the condition is
				// [table]<sep>[Name] LIKE @Name + '%', so "Sm" matches "Smith".
				if (ClassUtils.IsStringType(s.ScalarType))
				{
					whereStatement.Append(string.Format("[{0}]{1}[{2}] LIKE @{2} + '%' OR ",
						SqlServerDbUtils.GetTableName(searchFields.RootThing, context),
						SqlServerDbUtils.GetSqlObjectSeparator(),
						SqlServerDbUtils.GetColumnName(s)
					));
				}
				else
				{
					whereStatement.Append(string.Format("[{0}]{1}[{2}] = @{2} OR ",
							SqlServerDbUtils.GetTableName(searchFields.RootThing, context),
							SqlServerDbUtils.GetSqlObjectSeparator(),
							SqlServerDbUtils.GetColumnName(s)
						)
					);
				}
			}
			
			// Root enumeration searches compare the enumeration column on the root table for
			// equality.
			foreach (Relation r in searchFields.RootThingEnumerations)
			{
				whereStatement.Append(string.Format("[{0}]{1}[{2}] = @{2} OR ",
							SqlServerDbUtils.GetTableName(searchFields.RootThing, context),
							SqlServerDbUtils.GetSqlObjectSeparator(),
							SqlServerDbUtils.GetEnumColumnNameForTable(r.ChildThing)
						)
					);
				}

			foreach (SelectedField field in searchFields.SelectedFieldsList)
			{
				whereStatement.Append(GetSelectedFieldNamesForWhere(field, context));
            }

			if (whereStatement.Length > 0)
			{
				// This removes the trailing " OR " (four characters). With no search fields at all
				// the method returns the empty string, so callers must handle a search with no
				// WHERE conditions.
				return whereStatement.ToString(0, whereStatement.Length - 4);
			}

			return String.Empty;
		}

		private static string GetSelectedFieldNamesForWhere(SelectedField field, DatabaseContext context)
		{
			// This recurses to the last link of the chain, so only the deepest level's scalars and
			// enumerations become conditions, unlike the SELECT helper, which covers every level.
			if (field.HasChildren)
			{
				return GetSelectedFieldNamesForWhere(field.Child, context);
            }

			StringBuilder fieldNames = new StringBuilder();

			string tableName = SqlServerDbUtils.GetTableName(field.Thing, context);

			foreach (Scalar s in field.ScalarFields.Values)
			{
				// Every field at this level uses equality, including string fields, unlike the
				// LIKE used for root scalars.
				fieldNames.Append(string.Format("[{0}]{1}[{2}] = @{2} OR ",
					tableName,
					SqlServerDbUtils.GetSqlObjectSeparator(),
					SqlServerDbUtils.GetColumnName(s)
				));
			}

			foreach (Relation r in field.Enumerations)
			{
				fieldNames.Append(string.Format("[{0}]{1}[{2}] = @{2} OR ",
					tableName,
					SqlServerDbUtils.GetSqlObjectSeparator(),
					SqlServerDbUtils.GetEnumColumnNameForTable(r.ChildThing)
				));
			}

			return fieldNames.ToString();
		}

		public static string GetSprocName(string actionName, string sprocPrefix)
		{
            // For example, prefix "usp_" and an action whose Pascal-case name is Orders give
            // "usp_SearchOrders".
            return sprocPrefix + "Search" + GenericUtils.GetPascalCaseName(actionName);
		}

        private static string GetAscxPath(string normalPath)
        {
            // The path is normalized to backslashes, doubled backslashes are collapsed, and then
            // every backslash becomes an underscore. For example, "/WebControls//Search" becomes
            // "\WebControls\\Search", then "\WebControls\Search", then "_WebControls_Search".
            return normalPath.Replace("/", "\\").Replace("\\\\", "\\").Replace("\\", "_");
        }

        private void GenerateActionCode(RenderContext context)
        {
            SearchActionContext searchActionContext = _searchActionContext;

            string pascalName = GenericUtils.GetPascalCaseName(_action.Name);
            string codeBehindFileName = pascalName + Extensions.UserControlCodeBehind;
            string fileName = pascalName + Extensions.UserControl;

            // Both absolute paths come from the "PathAbsolute" code block, and the first result of
            // each lookup is used. Removing the Web path from the WebControls path leaves the
            // controls folder relative to the web root.
            string webControlsPath = _codeBroker.GetCodeBlock<string>("PathAbsolute", new object[] { "WebControls" })[0];
            string webPath = _codeBroker.GetCodeBlock<string>("PathAbsolute", new object[] { "Web" })[0];

            string pathToControl = GetAscxPath(webControlsPath.Replace(webPath, string.Empty) + "\\" + pascalName);
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("Domain", context.Domain);
            data.Add("SearchFields", searchActionContext.SearchContext.SelectedFields);
            data.Add("CodeFileName", codeBehindFileName);
            data.Add("PathToControl", pathToControl);
            data.Add("RootThingForResults", searchActionContext.ResultsContext.SelectedFields.RootThing);
            data.Add("ResultsFields", searchActionContext.ResultsContext.SelectedFields);
            data.Add("ActionContext", _searchActionContext);
            data.Add("Action", _action);
            // This is null when there is no details view, so the templates receive a null renderer
            // in that case.
            data.Add("DetailsActionRenderer", _detailsViewActionRenderer);
            data.Add("ResultsMainThing", _resultsMainThing);
            // Each applied method decorator is exposed to the template under its type name, with a
            // "Has" flag the template can test; of two decorators of the same type the last is kept.
            foreach (IMethodDecorator m in searchActionContext.AppliedMethods)
            {
                if (!data.ContainsKey("Has" + m.GetType().Name))
                {
                    data.Add("Has" + m.GetType().Name, true);
                }
                data[m.GetType().Name] = m;
            }
            // The markup file goes directly into the WebControls folder under the Pascal-case name
            // with the user-control extension.
            string ascxPath = string.Format(@"{0}\{1}", webControlsPath, fileName);
            WriteFile(ascxPath, ProcessTemplate(Templates.BasicSearchUserControlScript, data), RenderFileType.Text.ToString(), CompileType.Content, true);

            // The code-behind template gets its own data set. It adds the business-object
            // namespace and the stored procedure name, which must match the name
            // RenderStoredProcedure and RenderPersisterCode produce.
            Dictionary<string, object> codeBehindData = new Dictionary<string, object>();
            codeBehindData.Add("Domain", context.Domain);
            codeBehindData.Add("ActionName", _action.Name);
            codeBehindData.Add("SearchFields", searchActionContext.SearchContext.SelectedFields);
            codeBehindData.Add("PathToControl", pathToControl);
            codeBehindData.Add("ResultsFields", searchActionContext.ResultsContext.SelectedFields);
            codeBehindData.Add("BusinessObjectsNamespace", context.BusinessObjectContext.Namespace);
            codeBehindData.Add("ActionContext", _searchActionContext);
            codeBehindData.Add("DetailsActionRenderer", _detailsViewActionRenderer);
            codeBehindData.Add("ResultsMainThing", _resultsMainThing);
            codeBehindData.Add("StoredProcedureName", GetSprocName(_action.Name, context.DatabaseContext.StoredProcedurePrefix));
            string codeBehindPath = string.Format(@"{0}\{1}", webControlsPath, codeBehindFileName);
            // Only the code-behind output is run through the C# pretty printer, which uses the
            // context's tab stop.
            WriteFile(codeBehindPath, ProcessTemplate(Templates.BasicSearchUserControlCode, codeBehindData, new CSharpPrettyPrinter(context.TabStop)), RenderFileType.Text.ToString(), CompileType.Content, true);
        }

        #endregion Methods 
    }
}
