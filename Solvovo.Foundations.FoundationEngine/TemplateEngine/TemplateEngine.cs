using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Scriban;
using Scriban.Parsing;
using Scriban.Runtime;
using Scriban.Syntax;

namespace Solvovo.Foundations.TemplateEngine
{
    /// <summary>
    /// Renders a template file (or template text) with named values, through Scriban. Members
    /// keep the names they have in C#. The static helper classes are importable by templates
    /// under their class names (ClassUtils.GetClassName thing); GenericUtils and the string and
    /// scalar extensions are global functions too (name | GetPascalCaseName).
    /// </summary>
    public class TemplateEngine
    {
        /// <summary>
        /// The helpers live in assemblies the engine cannot reference (they reference the engine),
        /// so they are found by assembly-qualified name; a missing one is left out.
        /// </summary>
        private static readonly string[] HelperTypeNames =
        {
            "Solvovo.Foundations.Utilities.CSharp.ClassUtils, Solvovo.Foundations.Utilities.CSharp",
            "Solvovo.Foundations.Utilities.CSharp.AspNetUtils, Solvovo.Foundations.Utilities.CSharp",
            "Solvovo.Foundations.Utilities.CSharp.FactoryUtils, Solvovo.Foundations.Utilities.CSharp",
            "Solvovo.Foundations.Utilities.CSharp.ValidationUtils, Solvovo.Foundations.Utilities.CSharp",
            "Solvovo.Foundations.Utilities.CSharp.TestDataUtils, Solvovo.Foundations.Utilities.CSharp",
            "Solvovo.Foundations.Utilities.SqlServer2K5.SqlServerDbUtils, Solvovo.Foundations.Utilities.SqlServer2K5",
            "Midevia.Nunit.TestUtils, Midevia.Nunit",
            "Midevia.Action.BasicSearchActionRenderer, Midevia.Action",
        };

        private static readonly Type[] GlobalHelperTypes =
        {
            typeof(FoundationBlocks.GenericUtils),
            typeof(FoundationBlocks.ExtensionMethods.ScalarExtensions),
            typeof(TemplateFunctions),
        };

        private static ScriptObject _helpers;

        public string ProcessTemplate(string templateFile, Dictionary<string, object> properties)
        {
            if (string.IsNullOrEmpty(templateFile))
                throw new InvalidOperationException("No template file is configured for this template name.");
            string path = ResolveTemplateFile(templateFile);
            string text = path != null ? File.ReadAllText(path) : templateFile;
            Template template = Template.Parse(text, templateFile);
            if (template.HasErrors)
                throw new InvalidOperationException(templateFile + ": " + string.Join("; ", template.Messages));

            ScriptObject globals = new ScriptObject();
            if (properties != null)
            {
                foreach (KeyValuePair<string, object> property in properties)
                    globals[property.Key] = property.Value;
            }
            TemplateContext context = new TemplateContext();
            context.MemberRenamer = member => member.Name;
            context.LoopLimit = 0;
            context.PushGlobal(GetHelpers());
            context.PushGlobal(globals);
            try
            {
                return template.Render(context);
            }
            catch (ScriptRuntimeException ex)
            {
                throw new InvalidOperationException(templateFile + ": " + ex.Message, ex);
            }
        }

        /// <summary>
        /// A file name as it is, or relative to the engine's folder; null when the text is not a
        /// file (it is then the template itself).
        /// </summary>
        private static string ResolveTemplateFile(string templateFile)
        {
            if (string.IsNullOrEmpty(templateFile) || templateFile.IndexOfAny(new[] { '\n', '{' }) >= 0)
                return null;
            if (File.Exists(templateFile))
                return templateFile;
            string besideEngine = Path.Combine(Path.GetDirectoryName(typeof(TemplateEngine).Assembly.Location), templateFile);
            return File.Exists(besideEngine) ? besideEngine : null;
        }

        private static ScriptObject GetHelpers()
        {
            if (_helpers == null)
            {
                ScriptObject helpers = new ScriptObject();
                foreach (string typeName in HelperTypeNames)
                {
                    Type type = Type.GetType(typeName, false);
                    if (type != null)
                    {
                        ScriptObject members = new ScriptObject();
                        Import(members, type);
                        helpers[type.Name] = members;
                    }
                }
                foreach (Type type in GlobalHelperTypes)
                {
                    ScriptObject members = new ScriptObject();
                    Import(members, type);
                    helpers[type.Name] = members;
                    Import(helpers, type);
                }
                _helpers = helpers;
            }
            return _helpers;
        }

        /// <summary>
        /// One function per method name; overloads are told apart when called.
        /// </summary>
        private static void Import(ScriptObject target, Type type)
        {
            foreach (IGrouping<string, MethodInfo> methods in type.GetMethods(BindingFlags.Public | BindingFlags.Static).GroupBy(m => m.Name))
            {
                target[methods.Key] = new OverloadedFunction(methods.ToArray());
            }
        }

        /// <summary>
        /// Calls the overload whose parameters take the given arguments, exact types first, then
        /// with conversion (numbers, enums from names).
        /// </summary>
        private class OverloadedFunction : IScriptCustomFunction
        {
            private readonly MethodInfo[] _methods;

            public OverloadedFunction(MethodInfo[] methods)
            {
                _methods = methods;
            }

            public object Invoke(TemplateContext context, ScriptNode callerContext, ScriptArray arguments, ScriptBlockStatement blockStatement)
            {
                object[] args = arguments.Cast<object>().ToArray();
                foreach (bool convert in new[] { false, true })
                {
                    foreach (MethodInfo method in _methods)
                    {
                        ParameterInfo[] parameters = method.GetParameters();
                        if (parameters.Length != args.Length)
                            continue;
                        object[] values = new object[args.Length];
                        bool fits = true;
                        for (int i = 0; i < args.Length && fits; i++)
                            fits = TryArgument(args[i], parameters[i].ParameterType, convert, out values[i]);
                        if (fits)
                        {
                            try
                            {
                                return method.Invoke(null, values);
                            }
                            catch (TargetInvocationException ex)
                            {
                                throw new ScriptRuntimeException(callerContext.Span, method.DeclaringType.Name + "." + method.Name + ": " + ex.InnerException.Message);
                            }
                        }
                    }
                }
                throw new ScriptRuntimeException(callerContext.Span, "No " + _methods[0].DeclaringType.Name + "." + _methods[0].Name + " takes these " + args.Length + " arguments");
            }

            private static bool TryArgument(object arg, Type type, bool convert, out object value)
            {
                value = arg;
                if (arg == null)
                    return !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
                if (type.IsInstanceOfType(arg))
                    return true;
                if (!convert)
                    return false;
                try
                {
                    if (type.IsEnum)
                        value = arg is string ? Enum.Parse(type, (string)arg) : Enum.ToObject(type, arg);
                    else if (arg is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                        value = Convert.ChangeType(arg, type);
                    else
                        return false;
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            public System.Threading.Tasks.ValueTask<object> InvokeAsync(TemplateContext context, ScriptNode callerContext, ScriptArray arguments, ScriptBlockStatement blockStatement)
            {
                return new System.Threading.Tasks.ValueTask<object>(Invoke(context, callerContext, arguments, blockStatement));
            }

            public int RequiredParameterCount { get { return 0; } }
            public int ParameterCount { get { return 0; } }
            public ScriptVarParamKind VarParamKind { get { return ScriptVarParamKind.Direct; } }
            public Type ReturnType { get { return typeof(object); } }

            public ScriptParameterInfo GetParameterInfo(int index)
            {
                return new ScriptParameterInfo(typeof(object), "arg" + index);
            }
        }
    }

    /// <summary>
    /// Small functions the templates need to read the model: the values of a dictionary, a
    /// method of a renderer, names of enum values, which side of a relation a Thing is.
    /// </summary>
    public static class TemplateFunctions
    {
        public static System.Collections.IList ValuesOf(System.Collections.IDictionary dictionary)
        {
            return dictionary == null ? new List<object>() : new List<object>(dictionary.Values.Cast<object>());
        }

        /// <summary>
        /// Calls a public method without arguments on an object (a renderer handed to a
        /// template); null gives "".
        /// </summary>
        public static object Call(object target, string method)
        {
            return target == null ? string.Empty : target.GetType().GetMethod(method, Type.EmptyTypes).Invoke(target, null);
        }

        public static string NameOf(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

        public static bool IsParentOf(FoundationBlocks.Thing thing, FoundationBlocks.Relation relation)
        {
            return thing != null && relation != null && relation.ParentThing != null && relation.ParentThing.Id == thing.Id;
        }
    }

    /// <summary>
    /// The result of a rendering.
    /// </summary>
    public class TemplateResult
    {
        public string Output { get; set; }
    }

    /// <summary>
    /// Renders a template and hands back its output in a result.
    /// </summary>
    public class FoundationTemplateEngine
    {
        public TemplateResult ProcessTemplate(string templateFile, Dictionary<string, object> properties)
        {
            return new TemplateResult { Output = new TemplateEngine().ProcessTemplate(templateFile, properties) };
        }
    }
}
