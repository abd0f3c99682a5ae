/*
 * Generates ASP.NET markup fragments and C# code-behind statements for generated web pages from
 * the model's Things, Scalars and SelectedField chains. A static table, built once by the static
 * constructor, maps each ScalarType to a render object. That object supplies the control markup,
 * the control ID prefix and the property that holds the control's value. Most helpers look up this
 * table with the indexer, so a ScalarType missing from it throws KeyNotFoundException. Control
 * names join the renderer prefix, the parent Thing's class name and the PascalCase scalar name,
 * and the load-into and load-from helpers rebuild that same name, so generated statements refer to
 * the generated controls. Grid helpers fill the static format strings below, using a tab-stop
 * string as indentation.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Solvovo.Foundations.CodeGenerator;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Utilities.SqlServer2K5;

namespace Solvovo.Foundations.Utilities.CSharp
{
    public class AspNetUtils
    {
        #region Fields

        /// <summary>
        /// Filled once by the static constructor and only read afterwards; its keys are the
        /// ScalarTypes the control helpers can handle.
        /// </summary>
        private static Dictionary<ScalarType, IRenderControl> Renderers;
        /// <summary>
        /// Invisible grid column that still binds a value: {0} is the field passed to Eval and {1}
        /// the indentation placed before each line.
        /// </summary>
        private static readonly string hiddenTemplateFieldForGridView =
            "{1}<asp:TemplateField Visible=\"false\">" + Environment.NewLine +
            "{1}\t<ItemTemplate><%#Eval(\"{0}\") %></ItemTemplate>" + Environment.NewLine +
            "{1}</asp:TemplateField>";

        /// <summary>
        /// Sortable grid column: {0} is the field name, used for the link ID, the sort argument and
        /// the Eval; {1} is the cell CSS class, {2} the header text and {3} the indentation.
        /// </summary>
        private static readonly string TemplateFieldForGridView =
            "{3}<asp:TemplateField ItemStyle-CssClass=\"{1}\">" + Environment.NewLine +
            "{3}\t<HeaderTemplate>" + Environment.NewLine +
            "{3}\t\t<asp:LinkButton ID=\"lnk{0}\" runat=\"server\" CommandName=\"Sort\" CommandArgument=\"{0}\" Text=\"{2}\"/>" + Environment.NewLine +
            "{3}\t</HeaderTemplate>" + Environment.NewLine +
            "{3}\t<ItemTemplate><%#Eval(\"{0}\")%></ItemTemplate>" + Environment.NewLine +
            "{3}</asp:TemplateField>";

        /// <summary>
        /// Sortable column for a field reached through a relation: {0} is the link ID suffix, {1}
        /// the dotted path used as both sort argument and Eval expression, {2} the header text, {3}
        /// the CSS class and {4} the indentation.
        /// </summary>
        private static readonly string TemplateFieldForSelectedFieldGridView =
            "{4}<asp:TemplateField ItemStyle-CssClass=\"{3}\">" + Environment.NewLine +
            "{4}\t<HeaderTemplate>" + Environment.NewLine +
            "{4}\t\t<asp:LinkButton ID=\"lnk{0}\" runat=\"server\" CommandName=\"Sort\" CommandArgument=\"{1}\" Text=\"{2}\"/>" + Environment.NewLine +
            "{4}\t</HeaderTemplate>" + Environment.NewLine +
            "{4}\t<ItemTemplate><%#Eval(\"{1}\")%></ItemTemplate>" + Environment.NewLine +
            "{4}</asp:TemplateField>";

        /// <summary>
        /// Column with one command link per row: {0} is the method name, used as ID suffix, command
        /// name and link text; {1} is the command argument, {2} the CSS class and {3} the
        /// indentation.
        /// </summary>
        private static readonly string MethodTemplateFieldForGridView =
            "{3}<asp:TemplateField ItemStyle-CssClass=\"{2}\">" + Environment.NewLine +
            "{3}\t<ItemTemplate><asp:LinkButton ID=\"lnk{0}\" runat=\"server\" CommandName=\"{0}\" CommandArgument=\"{1}\" Text=\"{0}\"/></ItemTemplate>" + Environment.NewLine +
            "{3}</asp:TemplateField>";

        /// <summary>
        /// {0} is the header text and {1} the data field; the tag closes itself.
        /// </summary>
        private static readonly string BoundFieldForGridView =
            @"<asp:BoundField HeaderText=""{0}"" DataField=""{1}"" ItemStyle-CssClass=""gridItem"" />";

        /// <summary>
        /// Put in front of control references in generated statements when the caller asks for an
        /// explicit this qualifier.
        /// </summary>
        private static readonly string ThisQualifier = "this.";
        #endregion

        static AspNetUtils()
        {
            // Running this in the static constructor makes sure the table exists before any static
            // method reads it.
            InitializeRenderers();
        }

        private static void InitializeRenderers()
        {
            // Dictionary.Add throws on a repeated key, so each ScalarType may be registered only
            // once; a repeat would make type initialization fail and leave every member of this
            // class unusable.
            Renderers = new Dictionary<ScalarType, IRenderControl>();

            TextboxRenderer textboxRenderer = new TextboxRenderer();
            BooleanCheckboxRenderer booleanCheckboxRenderer = new BooleanCheckboxRenderer();

            Renderers.Add(ScalarType.Guid, textboxRenderer);
            Renderers.Add(ScalarType.Integer, textboxRenderer);
            Renderers.Add(ScalarType.TimeSpan, textboxRenderer);
            // Boolean is the only type given the check box renderer, which matches GetControlType.
            Renderers.Add(ScalarType.Boolean, booleanCheckboxRenderer);
            Renderers.Add(ScalarType.DateTime, textboxRenderer);
            Renderers.Add(ScalarType.Float, textboxRenderer);
            Renderers.Add(ScalarType.Decimal, textboxRenderer);
            Renderers.Add(ScalarType.Currency, textboxRenderer);
            Renderers.Add(ScalarType.XSDDateTime, textboxRenderer);
            Renderers.Add(ScalarType.EmailAddress, textboxRenderer);
            Renderers.Add(ScalarType.IPAddress, textboxRenderer);
            Renderers.Add(ScalarType.ImageURL, textboxRenderer);
            Renderers.Add(ScalarType.String, textboxRenderer);
            
            Renderers.Add(ScalarType.URL, textboxRenderer);
            Renderers.Add(ScalarType.Postal, textboxRenderer);
            Renderers.Add(ScalarType.Zip, textboxRenderer);
            Renderers.Add(ScalarType.Binary, textboxRenderer);
            Renderers.Add(ScalarType.Long, textboxRenderer);
            Renderers.Add(ScalarType.Short, textboxRenderer);
            Renderers.Add(ScalarType.Date, textboxRenderer);
            Renderers.Add(ScalarType.Time, textboxRenderer);
            Renderers.Add(ScalarType.Unknown, textboxRenderer);
            Renderers.Add(ScalarType.SmallVarbinary, textboxRenderer);
            Renderers.Add(ScalarType.SmallInt, textboxRenderer);
            Renderers.Add(ScalarType.Money, textboxRenderer);
            // The plain .NET types the Thing builder offers.
            foreach (ScalarType type in new[] { ScalarType.Int16, ScalarType.Int32, ScalarType.Int64, ScalarType.Byte, ScalarType.Double, ScalarType.Single, ScalarType.AnsiString, ScalarType.AnsiStringFixedLength, ScalarType.StringFixedLength })
                Renderers.Add(type, textboxRenderer);
        }

        public static string GetRenderedControl(Scalar scalar, Thing thing)
        {
            // Throws KeyNotFoundException for a ScalarType that has no registered renderer; the
            // thing is handed to the renderer unchanged.
            return Renderers[scalar.ScalarType].RenderControl(scalar, thing);
        }

        public static string GetControlType(Scalar scalar)
        {
            // Only Boolean maps to CheckBox; every other type yields TextBox, including types that
            // have no renderer.
            switch (scalar.ScalarType)
            {
                case ScalarType.Boolean:
                    return "CheckBox";

                default:
                    return "TextBox";
            }
        }

        public static string GetAspNetControlValue(Scalar scalar, Thing thing)
        {
            // Joins the control name and the renderer's value property with a dot, giving the
            // expression that reads or writes the control's value in generated code.
            return string.Format("{0}.{1}", GetControlName(scalar, thing), Renderers[scalar.ScalarType].ValueProperty);
        }

        public static string GetControlName(Scalar scalar, Thing thing)
        {
            // The prefix comes from the renderer, so a Boolean scalar and a String scalar with the
            // same name get different prefixes; the class-name part comes from scalar.ParentThing.
            return Renderers[scalar.ScalarType].ControlPrefix + GetScalarControlName(scalar);
        }

        public static string GetScalarControlName(Scalar scalar)
        {
            // GetLabelControl(Scalar) builds the same suffix, so a label and its input control
            // differ only in prefix.
            return ClassUtils.GetClassName(scalar.ParentThing) + GenericUtils.GetPascalCaseName(scalar.Name);
        }
        
        public static string GetDataKeyNamesForDataGrid(Thing rootThing)
        {
            StringBuilder dataKeyNames = new StringBuilder();

            // Each key is appended with a trailing comma that is trimmed below; for example, keys
            // whose PascalCase names are Id and Code give "Id,Code".
            foreach (Scalar scalar in rootThing.Keys)
            {
                dataKeyNames.Append(GenericUtils.GetPascalCaseName(scalar.Name) + ",");
            }

            // Guards the trim: with no keys the builder is empty, and Length - 1 would be -1.
            if (dataKeyNames.Length > 0)
            {
                return dataKeyNames.ToString(0, dataKeyNames.Length - 1);
            }

            return string.Empty;
        }

        public static string GetHiddenTemplateFieldsForDataGrid(Thing rootThing, int tabStops)
        {
            StringBuilder templateFields = new StringBuilder();

            // Adds one hidden column per key, so the key values stay bound in each row; with no
            // keys the result is an empty string.
            foreach (Scalar key in rootThing.Keys)
            {
                templateFields.AppendLine(
                    string.Format(
                        hiddenTemplateFieldForGridView,
                            GenericUtils.GetPascalCaseName(key.Name),
                            GenericUtils.GetTabStops(tabStops)));
            }

            return templateFields.ToString();
        }

        public static string GetTemplateFieldForDataGrid(Scalar scalar, int tabStops, string cssForGridItem)
        {
            // The PascalCase name feeds the ID, the sort argument and the Eval; the spaced form is
            // only the visible header.
            return string.Format(
                            TemplateFieldForGridView,
                            GenericUtils.GetPascalCaseName(scalar.Name),
                            cssForGridItem,
                            GenericUtils.GetPascalCaseNameWithSpaces(scalar.Name),
                            GenericUtils.GetTabStops(tabStops));
        }

        public static string GetControlDeclaration(SelectedField field)
        {
            // When the field has a child, this field's own scalars are skipped and only the last
            // field of the chain produces controls.
            if (field.HasChildren)
            {
                return GetControlDeclaration(field.Child);
            }

            StringBuilder controlDeclaration = new StringBuilder();

            // Each scalar adds one line made of its spaced name, a non-breaking space and its
            // rendered control, built against the scalar's own parent thing.
            foreach (Scalar scalar in field.ScalarFields.Values)
            {
                controlDeclaration.AppendLine(
                    GetControlDeclaration(scalar, scalar.ParentThing));
            }

            return controlDeclaration.ToString();
        }

        public static string GetControlDeclaration(Scalar scalar, Thing thing)
        {
            // Throws KeyNotFoundException through GetRenderedControl when the scalar's type has no
            // renderer.
            return  GenericUtils.GetPascalCaseNameWithSpaces(scalar.Name) + ":&nbsp;" +
                    GetRenderedControl(scalar, thing);
        }

        public static string GetDataGridItemTemplateDeclaration(SelectedField field, int tabStops, string cssForGridItem, Thing mainThing)
        {
            StringBuilder gridItemDeclaration = new StringBuilder();

            // Walks the whole chain from this field through each Child, unlike
            // GetControlDeclaration, so every level adds columns.
            while (field != null)
            {
                // Scalars of the main thing bind directly by name; scalars of any other thing bind
                // through a relation property path.
                if (mainThing.Id == field.Thing.Id)
                {
                    foreach (Scalar scalar in field.ScalarFields.Values)
                    {
                        gridItemDeclaration.AppendLine(
                            GetDataGridItemTemplateDeclaration(scalar, tabStops, cssForGridItem));
                    }
                }
                else
                {
                    foreach (Scalar scalar in field.ScalarFields.Values)
                    {
                        Relation relation = field.Relation;

                        // The path uses the child's relation when a child exists, otherwise this
                        // field's own; for example, relation property Customer and scalar property
                        // Name give ID suffix CustomerName and Eval path Customer.Name.
                        if (field.HasChildren)
                        {
                            relation = field.Child.Relation;
                        }

                        gridItemDeclaration.AppendLine(
                            string.Format(
                                TemplateFieldForSelectedFieldGridView,
                                //This is appended to the link button's ID, which needs to be unique.
                                ClassUtils.GetPropertyName(field.Thing, relation) + ClassUtils.GetPropertyName(scalar),

                                //This is the value of the command.
                                ClassUtils.GetPropertyName(field.Thing, relation) + "." + ClassUtils.GetPropertyName(scalar),

                                //This is the text on the hyperlink.
                                GenericUtils.GetPascalCaseNameWithSpaces(ClassUtils.GetPropertyName(field.Thing, relation)) + " " + GenericUtils.GetPascalCaseNameWithSpaces(ClassUtils.GetPropertyName(scalar)),
                                cssForGridItem,
                                GenericUtils.GetTabStops(tabStops)));
                    }
                }

                // The loop ends when Child is null.
                field = field.Child;
            }

            return gridItemDeclaration.ToString();
        }

        public static string GetDataGridItemTemplateDeclaration(Scalar scalar, int tabStops, string cssForGridItem)
        {
            return GetTemplateFieldForDataGrid(scalar, tabStops, cssForGridItem);
        }

        /// <summary>
        /// The template takes only the header text and the data field.
        /// </summary>
        public static string GetGridViewBoundFieldDeclaration(Scalar scalar)
        {
            // The header is the spaced scalar name, and the bound data field is the scalar's
            // property name.
            return string.Format(BoundFieldForGridView, GenericUtils.GetPascalCaseNameWithSpaces(scalar.Name), ClassUtils.GetPropertyName(scalar));
        }

        public static string GetGridViewBoundFieldDeclaration(Thing thing)
        {
            // Binds a whole Thing as one column: the header is its spaced name and the data field
            // is its class name.
            return string.Format(BoundFieldForGridView, GenericUtils.GetPascalCaseNameWithSpaces(thing.Name), ClassUtils.GetClassName(thing));
        }

        public static string GetEnumControl(Thing enumThing)
        {
            // Only enumerations produce a drop-down, whose ID is dd plus the PascalCase name; any
            // other thing yields an empty string.
            if (enumThing.ThingType == ThingType.Enumeration)
            {
                string result = "<asp:DropDownList ID=\"{0}{1}\" runat=\"server\" CssClass=\"\" />";
                return string.Format(result, "dd", GenericUtils.GetPascalCaseName(enumThing.Name));
            }

            return string.Empty;
        }

        public static string GetLabelControl(Scalar scalar)
        {
            string result = "<asp:Label ID=\"{0}{1}\" runat=\"server\" CssClass=\"\" />";
            // The ID is lbl plus the same class-and-scalar suffix that GetScalarControlName
            // builds.
            return string.Format(result, "lbl",
                (ClassUtils.GetClassName(scalar.ParentThing) + GenericUtils.GetPascalCaseName(scalar.Name)));
        }

        public static string GetLabelControl(Thing enumThing, Thing parentThing)
        {
            string result = "<asp:Label ID=\"{0}{1}\" runat=\"server\" CssClass=\"\" />";
            // Uses the given parent's class name rather than the enum's own, followed by the
            // enum's PascalCase name.
            return string.Format(result, "lbl",
                (ClassUtils.GetClassName(parentThing) + GenericUtils.GetPascalCaseName(enumThing.Name)));
        }

        public static string GetLoadDataIntoControl(Scalar scalar, bool useThisQualifier)
        {
            string propertyToString = string.Empty;
            string useThisQualifierString = string.Empty;

            if (useThisQualifier)
            {
                useThisQualifierString = ThisQualifier;
            }
            
            // Listed types get .ToString() so the model value becomes text for the control; any
            // type not listed, such as Boolean, EmailAddress, TimeSpan, Short or Money, is
            // assigned as it is.
            switch (scalar.ScalarType)
            {
                //System.String has .ToString() method.
                case ScalarType.Guid:
                case ScalarType.Integer:
                case ScalarType.DateTime:
                case ScalarType.String:
                case ScalarType.Decimal:
                case ScalarType.Date:
                case ScalarType.Time:
                case ScalarType.Long:
                case ScalarType.Float:
                case ScalarType.XSDDateTime:
                case ScalarType.Currency:
                case ScalarType.URL:
                case ScalarType.Zip:
                case ScalarType.Binary:
                case ScalarType.IPAddress:
                case ScalarType.Unknown:
                case ScalarType.Postal:
                case ScalarType.SmallVarbinary:
                case ScalarType.SmallInt:
                case ScalarType.Int16: case ScalarType.Int32: case ScalarType.Int64:
                case ScalarType.Double: case ScalarType.Single: case ScalarType.Byte:
                    propertyToString = ".ToString()";
                    break;
            }

            // Produces a statement such as this.<control>.<value property> =
            // customer.Name.ToString(); the qualifier applies only to the control side, and the
            // model variable is the camelCase name of the parent thing.
            return string.Format(
                "{0}{1} = {2}.{3}{4};",
                useThisQualifierString,
                GetAspNetControlValue(scalar, scalar.ParentThing),
                GenericUtils.GetCamelCaseName(scalar.ParentThing.Name),
                ClassUtils.GetPropertyName(scalar),
                propertyToString);
        }

        /// <summary>
        /// Returns only the model read expression, with no control assignment, for example
        /// customer.Name.ToString(); it picks .ToString() by the same type list as the overload
        /// above.
        /// </summary>
        public static string GetLoadDataIntoControl(Scalar scalar)
        {
            string propertyToString = string.Empty;

            switch (scalar.ScalarType)
            {
                //System.String has .ToString() method.
                case ScalarType.Guid:
                case ScalarType.Integer:
                case ScalarType.DateTime:
                case ScalarType.String:
                case ScalarType.Decimal:
                case ScalarType.Date:
                case ScalarType.Time:
                case ScalarType.Long:
                case ScalarType.Float:
                case ScalarType.XSDDateTime:
                case ScalarType.Currency:
                case ScalarType.URL:
                case ScalarType.Zip:
                case ScalarType.Binary:
                case ScalarType.IPAddress:
                case ScalarType.Unknown:
                case ScalarType.Postal:
                case ScalarType.SmallVarbinary:
                case ScalarType.SmallInt:
                case ScalarType.Int16: case ScalarType.Int32: case ScalarType.Int64:
                case ScalarType.Double: case ScalarType.Single: case ScalarType.Byte:
                    propertyToString = ".ToString()";
                    break;
            }

            return string.Format(
                "{0}.{1}{2};",
                GenericUtils.GetCamelCaseName(scalar.ParentThing.Name),
                ClassUtils.GetPropertyName(scalar),
                propertyToString);
        }

        public static string GetLoadDataFromControl(Scalar scalar, bool useThisQualifier)
        {
            // Built in two passes: the switch may fill in the type name and keep {0}, which the
            // format below then fills with the control value expression.
            string ConvertString = "Convert.To{0}({1})";
            string useThisQualifierString = ThisQualifier;

            if (!useThisQualifier)
            {
                useThisQualifierString = string.Empty;
            }
            
            switch (scalar.ScalarType)
            {
                case ScalarType.Binary:
                    ConvertString = "System.Text.Encoding.UTF8.GetBytes({0})";
                    break;

                case ScalarType.Long:
                    // For example, Long becomes Convert.ToInt64({0}).
                    ConvertString = string.Format(ConvertString, "Int64", "{0}");
                    break;

                //Fall through intentional
                case ScalarType.Integer:
                case ScalarType.Time:
                case ScalarType.SmallInt:
                    // Integer, Time and SmallInt all convert through Convert.ToInt32.
                    ConvertString = string.Format(ConvertString, "Int32", "{0}");
                    break;

                case ScalarType.Guid:
                    ConvertString = "new Guid({0})";
                    break;

                case ScalarType.Unknown:
                    ConvertString = "{0}";
                    break;

                //Fall through intentional
                case ScalarType.Date:
                case ScalarType.XSDDateTime:
                    // The enum value formats as its member name, giving Convert.ToDateTime({0}).
                    ConvertString = string.Format(ConvertString, ScalarType.DateTime, "{0}");
                    break;

                case ScalarType.Boolean:
                case ScalarType.EmailAddress:
                case ScalarType.ImageURL:
                case ScalarType.TimeSpan:
                case ScalarType.Short:
                    // These types take the control value without conversion.
                    ConvertString = "{0}";
                    break;

                default:
                    // Types without a Convert.To method of their own name go through ChangeType
                    // to their C# type.
                    ConvertString = "(" + ClassUtils.GetCSharpVariableType(scalar.ScalarType) + ")Convert.ChangeType({0}, typeof(" + ClassUtils.GetCSharpVariableType(scalar.ScalarType) + "))";
                    break;
            }

            // Fills {0} with the control value, with this. in front when requested; for example,
            // Integer gives Convert.ToInt32(this.<control>.<value property>).
            ConvertString = string.Format(ConvertString, useThisQualifierString + GetAspNetControlValue(scalar, scalar.ParentThing));
            
            // The target is the camelCase parent variable and the scalar's property, the reverse
            // of the read in GetLoadDataIntoControl.
            return string.Format(
                                    "{0}.{1} = {2};",
                                    GenericUtils.GetCamelCaseName(scalar.ParentThing.Name),
                                    ClassUtils.GetPropertyName(scalar),
                                    ConvertString);
        }

        public static string GetDataGridMethodTemplate(IMethodDecorator method, Thing thing, int tabStops, string cssForGridItem)
        {
            // The decorator supplies the method name and argument for the thing; the name serves
            // as link ID suffix, command name and link text.
            return
            string.Format(
                MethodTemplateFieldForGridView,
                method.GetMethodName(thing),
                method.GetMethodArgument(thing),
                cssForGridItem,
                GenericUtils.GetTabStops(tabStops));
        }
    }
}
