/*
 * Two code block providers turn a named setting into a directory path that ends in a backslash.
 * One makes it absolute under the render context's base path, and the other leaves it relative. A
 * setting value may contain {Name} placeholders. {Namespace} takes the business object's
 * namespace, and any other name is looked up as a further setting.
 */
using System;
using System.Text.RegularExpressions;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.Utilities.General;

namespace Midevia.Paths
{
	public class PathsCodeFoundation : CodeFoundationBase
	{
		public PathsCodeFoundation(CodeBroker codeBroker, RenderContext renderContext) : base(codeBroker, renderContext)
		{}
		
		[CodeBlockProvider("PathAbsolute")]
		public string GetAbsolutePath(string pathName)
		{
			string path = _renderContext.BasePath + GetPath(Paths.GetPath(pathName)) + "\\";
			// Normalizes the separators (doubled ones where the base path or setting already ends
			// in a backslash, backslashes on Linux) the way FileInfo.FullName does.
			return System.IO.Path.GetFullPath(path);
		}
		
		[CodeBlockProvider("PathRelative")]
		public string GetRelativePath(string pathName)
		{
			return GetPath(Paths.GetPath(pathName)) + "\\";
		}
		
		private string GetPath(string path)
		{
			string pattern = "\\{(?<match>([^\\}])*)\\}";
			Match result = Regex.Match(path, pattern);
			if (result.Value != string.Empty)
			{
				string matchedPath = result.Groups["match"].Value;
				string replacedPath = string.Empty;
				if (matchedPath == "Namespace")
				{
					replacedPath = _renderContext.BusinessObjectContext.Namespace;
				}
				else
				{
					replacedPath = Paths.GetPath(matchedPath);
				}
				
				path = path.Replace("{" + matchedPath + "}", replacedPath);
				// Each pass replaces one placeholder name, so recursion repeats until none
				// remains; e.g. setting Gen = "Out\{Namespace}" with namespace Shop gives
				// PathRelative("Gen") = "Out\Shop\".
				path = GetPath(path);
			}
			return path;
		}

		public override FileDictionary<string> GenerateCode()
		{
			return _fileDictionary;
		}
   }
}
