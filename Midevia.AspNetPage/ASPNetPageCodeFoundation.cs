/*
 * Turns each screen of the render context into an ASP.NET page or master page, a code-behind file
 * and a per-screen stylesheet, then optionally a login page and a shared PageBase.cs, and collects
 * all of the output in the file dictionary it returns. For each screen, GenerateCode makes a fresh
 * page-level CodeBroker and creates one renderer per non-null action on that broker.
 * GenerateScreen then reads the renderers' tag, header, using, load, postback and code-behind
 * blocks, plus their CSS, back out of that broker. Site-wide paths come from the shared broker
 * given to the constructor, while _pageCodeBroker is replaced before each screen, so GetPageCss
 * and GenerateScreen only see the current screen's blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.FoundationBlocks.Screens;
using Solvovo.Foundations.FoundationBlocks.Security;
using Solvovo.Foundations.Utilities.CSharp;
using Solvovo.Foundations.Utilities.General;

namespace Midevia.AspNetPage
{
    public class ASPNetPageCodeFoundation : TemplateCodeFoundation
    {
        /// <summary>
        /// Fixed values handed to every page template under the AutoEventWireUp and Language keys.
        /// </summary>
        private readonly bool _eventwireup = true;
        private readonly string _language = "C#";
        /// <summary>
        /// Replaced before each screen and before the login page; GetPageCss and GenerateScreen
        /// read from whichever instance is current.
        /// </summary>
        private CodeBroker _pageCodeBroker;
        /// <summary>
        /// The first screen flagged IsMaster, or null when there is none; every regular screen's
        /// templates receive it as MasterScreen.
        /// </summary>
        private Screen _masterScreen;

        public ASPNetPageCodeFoundation(CodeBroker codeBroker, RenderContext renderContext)
            : base(codeBroker, renderContext)
        {
            // The loop stops at the first master, so a later master screen is never stored here.
            foreach (Screen screen in renderContext.Screens)
            {
                if (screen.IsMaster)
                {
                    _masterScreen = screen;
                    break;
                }
            }
        }

  
        public override FileDictionary<string> GenerateCode()
        {
            foreach (Screen screen in _renderContext.Screens)
            {
                string usingStatements = _codeBroker.GetCodeBlock<string>("BusinessObjectUsingStatements").ToString();
                // A new broker per screen keeps one screen's renderer blocks and CSS out of the
                // next; LoadActionRenderers must run after this line so the renderers receive the
                // new instance.
                _pageCodeBroker = new CodeBroker();
                LoadActionRenderers(screen);
                GenerateScreen(screen);
            }

            if (_renderContext.SecurityContext.AuthMode == SecurityContext.AuthenticationMode.Forms)
            {
                // The login page is built after the loop with a page broker of its own, so
                // Login.css holds no screen's styles.
                GenerateLoginScreen();
            }

            // Written once, after all screens, rather than once per screen.
            GeneratePageBase();

            return _fileDictionary;
        }

        private void GeneratePageBase()
        {
            var path = _codeBroker.GetCodeBlock<string>("PathAbsolute", "AppCode")[0];
            WriteFile(path + "PageBase.cs", ProcessTemplate(Templates.PageBase, new Dictionary<string, object>()), "Web Page", CompileType.CodeBehind, true);
        }

        private void LoadActionRenderers(Screen screen)
        {
            foreach (FoundationAction action in screen.Actions)
            {
                CreateActionRenderer(action);
            }
        }

        public string GetPageCss()
        {
            // Each entry is one list of CSS blocks; styles are merged in order and the first block
            // with a given style name wins, so later blocks with that name are dropped, e.g. the
            // lists [a, b] and [b', c] give a, b, c.
            var screenCssBlockLists = _pageCodeBroker.GetCodeBlock<CssBlockList>("CssScreen");
            var allStyles = new CssBlockList();
            var css = new StringBuilder();

            foreach (var screenCssBlockList in screenCssBlockLists)
            {
                foreach (var cssBlock in screenCssBlockList)
                {
                    if (!allStyles.ContainsStyleName(cssBlock.StyleName))
                    {
                        allStyles.Add(cssBlock);
                        css.AppendLine(cssBlock.ToString());
                    }
                }
            }

            return css.ToString();
        }

        public void GenerateScreen(Screen screen)
        {
            // The tags stay a list because master screens add "<Content>" entries to it below; the
            // other blocks are each flattened to one string.
            var actionScreenTags = _pageCodeBroker.GetCodeBlock<string>("ActionASPPageTag");
            var actionScreenHeaders = TransformStringListToString(_pageCodeBroker.GetCodeBlock<string>("ActionASPPageHeader"));
            // Splitting on both newline characters and removing empty entries turns the joined
            // using text into one array entry per non-blank line, whether the lines end in LF or
            // CRLF.
            string[] actionUsings = TransformStringListToString(_pageCodeBroker.GetCodeBlock<string>("ActionASPCodeBehindUsings")).Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            var actionScreenLoad = TransformStringListToString(_pageCodeBroker.GetCodeBlock<string>("ActionASPCodeBehindScreenLoad"));
            var actionPostback = TransformStringListToString(_pageCodeBroker.GetCodeBlock<string>("ActionASPCodeBehindPostBack"));
            var actionNotPostback = TransformStringListToString(_pageCodeBroker.GetCodeBlock<string>("ActionASPCodeBehindNotPostBack"));
            var actionCodeBehind = TransformStringListToString(_pageCodeBroker.GetCodeBlock<string>("ActionASPCodeBehindCode"));
            // Only the first configured Web path and the first configured Css path are used.
            var webPath = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Web")[0];
            var cssPath = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Css")[0];
            var cssFileNames = new List<string>();
            string aFileExtension = Extensions.AspScreen;
            string aScreenTemplateName = Templates.AspxPage;
            string aScreenCodeBehindFileExtension = Extensions.AspScreenCodeBehind;

            if (screen.IsMaster)
            {
                aScreenTemplateName = Templates.MasterPage;
                aFileExtension = Extensions.MasterScreen;
                aScreenCodeBehindFileExtension = Extensions.MasterScreenCodeBehind;
                // A master screen with no actions gets a single content placeholder.
                if (screen.Actions.Count == 0)
                {
                    actionScreenTags.Add("<Content>");
                }
                else
                {
                    // A null entry in the action list marks where a content placeholder goes;
                    // inserting at index i puts the placeholder at that action's position among
                    // the tags gathered from the renderers, e.g. actions [A, null, B] with tags
                    // [a, b] give [a, "<Content>", b]. Null actions get no renderer in
                    // CreateActionRenderer.
                    for (int i = 0; i < screen.Actions.Count; i++)
                    {
                        if (screen.Actions[i] != null) continue;
                        actionScreenTags.Insert(i, "<Content>");
                    }
                }
                // Master pages list Global.css before their own stylesheet.
                cssFileNames.Add(cssPath.Replace(webPath, string.Empty) + "Global.css");

            }
            
            // The page stylesheet is written before the templates run, and its web-relative path
            // is added to the list; removing webPath from cssPath turns, for example,
            // "out/Web/Css/" with webPath "out/Web/" into "Css/".
            WriteFile(cssPath + screen.Name.GetPascalCaseName() + ".css", GetPageCss(), "Css", CompileType.Web, true);
            cssFileNames.Add(cssPath.Replace(webPath, string.Empty) + screen.Name.GetPascalCaseName() + ".css");

            // A regular screen links Global.css itself only when the site has no master page, and
            // then after its own stylesheet; screens under a master link only their own
            // stylesheet.
            if (!screen.IsMaster && !_renderContext.UsesMaster)
            {
                cssFileNames.Add(cssPath.Replace(webPath, string.Empty) + "Global.css");
            }

            var values = new Dictionary<string, object>()
                                 {
                                     { "Screen", screen },
                                     { "CssFileNames", cssFileNames },
                                     { "Language", _language },
                                     { "AutoEventWireUp", _eventwireup },
                                     { "HeadContents", string.Empty },
                                     { "ActionScreenTags", actionScreenTags },
                                     { "ActionScreenHeaders", actionScreenHeaders },
                                     { "ActionUsings", actionUsings },
                                     { "ActionScreenLoad", actionScreenLoad },
                                     { "ActionPostback", actionPostback },
                                     { "ActionNotPostback", actionNotPostback },
                                     { "ActionCodeBehind", actionCodeBehind },
                                     { "MasterScreen", _masterScreen }
                                 };

            // The page and the code-behind share this value set; for master screens the extensions
            // and the page template switch to their master variants, while the code-behind always
            // uses AspxPageCodeBehind run through the C# pretty printer.
            var aFilename = webPath + screen.Name.GetPascalCaseName() + aFileExtension;
            WriteFile(aFilename, ProcessTemplate(aScreenTemplateName, values), "Web Page", CompileType.CodeBehind, true);


            aFilename = webPath + screen.Name.GetPascalCaseName() + aScreenCodeBehindFileExtension;
            WriteFile(aFilename, ProcessTemplate(Templates.AspxPageCodeBehind, values, new CSharpPrettyPrinter(_renderContext.TabStop)),
                             "Web Page", CompileType.CodeBehind, true);

        }

        private void GenerateLoginScreen()
        {
            // A synthetic screen named Login that carries only a login control tag and empty
            // action blocks.
            Screen screen = new Screen("Login");
            _pageCodeBroker = new CodeBroker();
            List<string> actionScreenTags = new List<string>();
            actionScreenTags.Add("<asp:Login ID=\"Login1\" runat=\"server\" DisplayRememberMe=\"true\" />");
            string actionScreenHeaders = string.Empty;
            string[] actionUsings = new string[] { };
            string actionScreenLoad = string.Empty;
            string actionPostback = string.Empty;
            string actionNotPostback = string.Empty;
            string actionCodeBehind = string.Empty; 
            
            var webPath = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Web")[0];
            var cssPath = _codeBroker.GetCodeBlock<string>("PathAbsolute", "Css")[0];
            var cssFileNames = new List<string>();
            cssFileNames.Add(cssPath.Replace(webPath, string.Empty) + screen.Name.GetPascalCaseName() + ".css");
            cssFileNames.Add(cssPath.Replace(webPath, string.Empty) + "Global.css");
            // GetPageCss reads the fresh broker created above, on which no renderers are
            // registered.
            WriteFile(cssPath + screen.Name.GetPascalCaseName() + ".css", GetPageCss(), "Css", CompileType.Web, true);

            // Unlike the one in GenerateScreen, this value set has no MasterScreen entry.
            var values = new Dictionary<string, object>()
                                 {
                                     { "Screen", screen },
                                     { "CssFileNames", cssFileNames },
                                     { "Language", _language },
                                     { "AutoEventWireUp", _eventwireup },
                                     { "HeadContents", string.Empty },
                                     { "ActionScreenTags", actionScreenTags },
                                     { "ActionScreenHeaders", actionScreenHeaders },
                                     { "ActionUsings", actionUsings },
                                     { "ActionScreenLoad", actionScreenLoad },
                                     { "ActionPostback", actionPostback },
                                     { "ActionNotPostback", actionNotPostback },
                                     { "ActionCodeBehind", actionCodeBehind }
                                 };

            // Login is never a master, so its file names use the fixed page extensions.
            var aFilename = webPath + screen.Name.GetPascalCaseName() + ".aspx";
            WriteFile(aFilename, ProcessTemplate(Templates.AspxPage, values), "Web Page", CompileType.CodeBehind, true);

            aFilename = webPath + screen.Name.GetPascalCaseName() + ".aspx.cs";
            WriteFile(aFilename, ProcessTemplate(Templates.AspxPageCodeBehind, values, new CSharpPrettyPrinter(_renderContext.TabStop)),
                             "Web Page", CompileType.CodeBehind, true);
        }

        private void CreateActionRenderer(FoundationAction action)
        {
            // Null actions are skipped here, since they mark content placeholders on master
            // screens.
            if (action != null)
            {
                // The renderer assembly is loaded from a location relative to the directory of the
                // executing assembly. The renderer type is constructed with the action, the
                // current page broker and the render context, then registered on that same broker
                // as an ICodeFoundation.
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
                _pageCodeBroker.RegisterCodeFoundation(InstanceCreator.CreateInstance(path + action.ActionType.AssemblyInfo.RendererAssemblyLocation, action.ActionType.AssemblyInfo.RendererType, new object[] { action, _pageCodeBroker, _renderContext }) as ICodeFoundation);
            }
        }
    }
}
