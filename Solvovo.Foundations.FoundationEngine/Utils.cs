/*
 * Holds small data types used across the engine: a file paired with an object, a method bound to
 * the foundation instance CodeBroker invokes it on, and CSS rules with a list that finds them by
 * name.
 */
using System.Collections.Generic;
using System.Linq;
using Solvovo.Foundations.FoundationBlocks;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Solvovo.Foundations.Utilities.General;
using Solvovo.Foundations.TemplateEngine;

namespace Solvovo.Foundations.FoundationEngine
{
    /// <summary>
    /// Pairs a file with an object of any type; both are fixed at construction.
    /// </summary>
    public class File<T>
    {
        private readonly FileInfo _file;
        private readonly T _associatedObject;

        public File(FileInfo file, T associatedObject)
        {
            _file = file;
            _associatedObject = associatedObject;
        }

        public FileInfo TheFile { get { return _file; } }
        public T AssociatedObject { get { return _associatedObject; } }
    }

    /// <summary>
    /// Pairs a foundation instance with one of its methods, so CodeBroker.GetCodeBlock can call
    /// MethodInfo.Invoke on that same instance.
    /// </summary>
    internal class CodeFoundationCodeBlock
    {
        private ICodeFoundation _codeFoundation;
        private MethodInfo _method;

        public CodeFoundationCodeBlock(ICodeFoundation codeFoundation, MethodInfo method)
        {
            _codeFoundation = codeFoundation;
            _method = method;
        }

        public ICodeFoundation CodeFoundation { get { return _codeFoundation; } set { _codeFoundation = value; } }
        public MethodInfo MethodInfo { get { return _method; } set { _method = value; } }
    }

    public class CssBlock
    {
        private readonly string _name;
        private readonly string _style;
        private readonly string _prefix;

        public CssBlock(string styleName, string style, string prefix)
        {
            _name = styleName;
            _style = style;
            _prefix = prefix;
        }

        public string StyleName { get { return _name; } }
        public string Style { get { return _style; } }
        public string Prefix { get { return _prefix; } }

        /// <summary>
        /// The whole rule: prefix and name as selector, then the style in braces.
        /// </summary>
        public override string ToString()
        {
            // For prefix ".", name "header" and style "color: red;", this yields .header, then {,
            // the style and } on separate lines.
            return Prefix + StyleName + System.Environment.NewLine + "{" + System.Environment.NewLine + Style + System.Environment.NewLine + "}";
        }
    }

    public class CssBlockList : List<CssBlock>
    {
        public CssBlockList()
        {
        }

        public bool ContainsStyleName(string styleName)
        {
            // Matches by StyleName alone with case-sensitive ordinal equality; prefix and style
            // are ignored, and an empty list gives false.
            return this.Any(cssBlock => cssBlock.StyleName == styleName);
        }
    }
}
