using System;
using System.Collections.Generic;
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
        /// Scans every type in the foundation's assembly, not just its own type, yet binds each
        /// found method to this one instance. Registering two foundations from one assembly
        /// registers each method twice.
        /// </summary>
        public void RegisterCodeFoundation(ICodeFoundation codeFoundation)
        {
            var assembly = Assembly.GetAssembly(codeFoundation.GetType());
            var types = assembly.GetTypes();
            foreach (var type in types)
            {
                foreach (var method in type.GetMethods())
                {
                    var codeBlockProviderAttribute = AttributeExtensions.GetAttributes<CodeBlockProviderAttribute>(method);
                    if (codeBlockProviderAttribute.Count > 0)
                    {
                        // One method can carry several attributes, so it is listed once under each
                        // name it provides.
                        for (var i = 0; i < codeBlockProviderAttribute.Count; i++)
                        {
                            if (_codeBlocks.ContainsKey(codeBlockProviderAttribute[i].CodeBlockName))
                            {
                                _codeBlocks[codeBlockProviderAttribute[i].CodeBlockName].Add(new CodeFoundationCodeBlock(codeFoundation, method));
                            }
                            else
                            {
                                _codeBlocks.Add(codeBlockProviderAttribute[i].CodeBlockName, new List<CodeFoundationCodeBlock>{new CodeFoundationCodeBlock(codeFoundation, method)});
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Invokes every provider of the name in registration order and flattens the results. An
        /// unknown name gives an empty list, not an error.
        /// </summary>
        public List<T> GetCodeBlock<T>(string codeBlockName, params object[] args)
        {
            var returnList = new List<T>();
            if (_codeBlocks.ContainsKey(codeBlockName))
            {
                foreach (var codeFoundationCodeBlock in _codeBlocks[codeBlockName])
                {
                    // Each provider must return List<string>. Any other return type makes this
                    // cast throw.
                    var returnedValues = (List<string>)codeFoundationCodeBlock.MethodInfo.Invoke(codeFoundationCodeBlock.CodeFoundation, args);

                    for (var i = 0; i < returnedValues.Count; i++)
                    {
                        // Each string is converted to T through Convert.ChangeType, so T must be a
                        // type a string converts to. For example, "42" becomes 42 when T is int.
                        returnList.Add((T)Convert.ChangeType(returnedValues[i], typeof(T)));
                    }
                }
            }
            return returnList;
        }
    }
}
