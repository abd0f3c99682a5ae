/*
 * Marks a method as providing named code blocks; CodeBroker files the method once under each
 * attribute's name, and several may be stacked.
 */
using System;

namespace Solvovo.Foundations.FoundationEngine
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CodeBlockProviderAttribute : Attribute
    {
        private string _codeBlockName;

        public CodeBlockProviderAttribute(string codeBlockName)
        {
            _codeBlockName = codeBlockName;
        }

        public string CodeBlockName { get { return _codeBlockName; } set { _codeBlockName = value; } }
    }
}
