using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Solvovo.Foundations.Utilities.General;

namespace Solvovo.Foundations.FoundationEngine
{
    /// <summary>
    /// Maps each code block name to every method, across all registered foundations, that declares
    /// it through CodeBlockProviderAttribute.
    /// </summary>
    public class CodeBroker
    {
        //Dictionary Key: CodeBlockName,
        //Value: List<CodeFoundationCodeBlock>
        private Dictionary<string, List<CodeFoundationCodeBlock>> _codeBlocks;

        public CodeBroker()
        {
            _codeBlocks = new Dictionary<string, List<CodeFoundationCodeBlock>>();
        }

        /// <summary>
        /// Scans the foundation's own type (with its inherited methods) and binds each found
        /// method to this one instance. A null foundation is ignored.
        /// </summary>
        public void RegisterCodeFoundation(ICodeFoundation codeFoundation)
        {
            if (codeFoundation == null)
                return;
            var types = new[] { codeFoundation.GetType() };
            foreach (var type in types)
            {
                foreach (var method in type.GetMethods())
                {
                    var codeBlockProviderAttributes = AttributeExtensions.GetAttributes<CodeBlockProviderAttribute>(method);
                    if (codeBlockProviderAttributes.Count > 0)
                    {
                        // One method can carry several attributes, so it is listed once under each
                        // name it provides.
                        for (var i = 0; i < codeBlockProviderAttributes.Count; i++)
                        {
                            if (_codeBlocks.ContainsKey(codeBlockProviderAttributes[i].CodeBlockName))
                            {
                                _codeBlocks[codeBlockProviderAttributes[i].CodeBlockName].Add(new CodeFoundationCodeBlock(codeFoundation, method));
                            }
                            else
                            {
                                _codeBlocks.Add(codeBlockProviderAttributes[i].CodeBlockName, new List<CodeFoundationCodeBlock>{new CodeFoundationCodeBlock(codeFoundation, method)});
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Invokes every provider of the name in registration order. A result of type T is added
        /// as it is, a list is flattened item by item, anything else goes through
        /// Convert.ChangeType; null results are skipped. An unknown name gives an empty list.
        /// </summary>
        public List<T> GetCodeBlock<T>(string codeBlockName, params object[] args)
        {
            var returnList = new List<T>();
            if (_codeBlocks.ContainsKey(codeBlockName))
            {
                foreach (var codeFoundationCodeBlock in _codeBlocks[codeBlockName])
                {
                    var returned = codeFoundationCodeBlock.MethodInfo.Invoke(codeFoundationCodeBlock.CodeFoundation, args);
                    var returnedValues = returned is T || !(returned is System.Collections.IEnumerable) || returned is string
                        ? new List<object> { returned }
                        : new List<object>(((System.Collections.IEnumerable)returned).Cast<object>());

                    for (var i = 0; i < returnedValues.Count; i++)
                    {
                        // Items that are not T yet are converted through Convert.ChangeType. For
                        // example, "42" becomes 42 when T is int.
                        if (returnedValues[i] != null)
                            returnList.Add(returnedValues[i] is T ? (T)returnedValues[i] : (T)Convert.ChangeType(returnedValues[i], typeof(T)));
                    }
                }
            }
            return returnList;
        }
    }
}
