/*
 * Builds the single global stylesheet. GenerateCode reads a template file that sits next to the
 * executing assembly, then appends fixed default rules for links, input and button. It then
 * appends the style blocks gathered from the code broker under "CssGlobal", dropping duplicate
 * style names. WriteFile stores the result under the broker's absolute "Css" path, and
 * GenerateCode returns the inherited file dictionary.
 */
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

using Solvovo.Foundations;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Screens;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Utilities.General;

namespace Midevia.Css
{
	public class CssCodeFoundation : TemplateCodeFoundation
	{
		private CodeBroker _cssCodeBroker;
		Dictionary<string, List<string>> _screenToCssFileNames;

		public CssCodeFoundation(CodeBroker codeBroker, RenderContext renderContext) : base(codeBroker, renderContext)
		{
		}

		public override FileDictionary<string> GenerateCode()
		{
			// The stylesheet is written before the dictionary is returned, so the returned
			// dictionary already includes the write.
			GenerateGlobalCss();
			return _fileDictionary;
		}

		private void CreateActionRenderer(FoundationAction action)
		{
			string executablePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
			string assemblyLocation = executablePath + action.ActionType.AssemblyInfo.RendererAssemblyLocation;
			string typename = action.ActionType.AssemblyInfo.RendererType;
			InstanceCreator.CreateInstance(assemblyLocation, typename, new object[] { action, _cssCodeBroker, _renderContext });
		}

		private void LoadActionRenderers(Screen screen)
		{
			foreach (FoundationAction action in screen.Actions)
			{
				CreateActionRenderer(action);
			}
		}

		private void GenerateGlobalCss()
		{
			CssBlockList cssList = new CssBlockList();
			// Blocks are merged in the order the broker returns them, and the first block with a
			// given style name wins; if two lists both define "grid", only the first one's rules
			// are kept.
			foreach (CssBlockList cssBlockList in _codeBroker.GetCodeBlock<CssBlockList>("CssGlobal"))
			{
				foreach (CssBlock cssBlock in cssBlockList)
				{
					if (!cssList.ContainsStyleName(cssBlock.StyleName))
					{
						cssList.Add(cssBlock);
					}
				}
			}

			string templateCss;
			// The template file name comes from StyleSheets.BasicMain and is resolved against the
			// assembly's folder, not the working directory.
			using (StreamReader sr = new StreamReader(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), StyleSheets.BasicMain)))
			{
				templateCss = sr.ReadToEnd();
			}

			StringBuilder sb = new StringBuilder();

			// The template goes first, so the default and gathered rules that follow override it
			// wherever selectors match with equal specificity.
			sb.AppendLine(templateCss);

			sb.AppendLine(new CssBlock("a:link", CssDefault.GetStyle(CssDefault.A_Link), "").ToString());
			sb.AppendLine(new CssBlock("a:visited", CssDefault.GetStyle(CssDefault.A_Visited), "").ToString());
			sb.AppendLine(new CssBlock("a:hover", CssDefault.GetStyle(CssDefault.A_Hover), "").ToString());
			sb.AppendLine(new CssBlock("a:active", CssDefault.GetStyle(CssDefault.A_Active), "").ToString());
			sb.AppendLine();
			sb.AppendLine(new CssBlock("input", CssDefault.GetStyle(CssDefault.Input), "").ToString());
			sb.AppendLine(new CssBlock("button", CssDefault.GetStyle(CssDefault.Button), "").ToString());

			// Gathered blocks come after the defaults, so a gathered "a:link" block overrides the
			// default one by CSS source order.
			foreach (CssBlock cssBlock in cssList)
			{
				sb.AppendLine(cssBlock.ToString());
			}

			// The first "PathAbsolute" entry for "Css" is joined to "Global.css" with no
			// separator, so that entry must end with one; indexing [0] throws if the broker
			// returns nothing.
			string filePath = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Css")[0] + CssDefault.StyleSheetName + Extensions.Css;
			WriteFile(filePath, sb.ToString(), RenderFileType.Css.ToString(), CompileType.Plugin, true);
		}
	}
}
