using System;
using System.IO;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.Utilities.CSharp;
using Solvovo.Foundations.Utilities.General;

namespace Midevia.Action
{
  /// <summary>
  /// <p>
  /// This class has methods that generate code that runs on the
  /// screen (such as an HTML, ASP.NET, or Windows Forms form) and in
  /// the action engine (typically one or more backend persistence
  /// interaction source code files).
  /// </p>
  /// <p>
  /// This ActionRenderer renders code for an "Image" type action.
  /// </p>
  /// </summary>
  public class ShowImageActionRenderer : ActionRendererBase
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="action">The FoundationAction object describing the action to render.</param>
    /// <param name="codeBroker">The CodeBroker object holding all code blocks.</param>
    /// <param name="renderContext">The RenderContext object holding the application and render configuration.</param>
    public ShowImageActionRenderer(Solvovo.Foundations.FoundationBlocks.Actions.FoundationAction action ,
      CodeBroker codeBroker, RenderContext renderContext)
      : base(action, codeBroker, renderContext)
    {
    }

    /// <summary>
    /// Render for ASP.NET 2.0
    /// </summary>
    [Solvovo.Foundations.FoundationEngine.CodeBlockProvider("ActionASPPageTag")]
    public string RenderToScreen()
    {
      // The context is loaded again on every call instead of being cached, so this stays in step
      // with the current XML config.
      ShowImageActionContext imageActionContext = ContextPersister.LoadShowImageContext(_action.XmlActionConfig);

      // Only the file name part is used; the tag always points into the site's Images folder,
      // whichever folder the source image sat in.
      FileInfo originalImage = new FileInfo(imageActionContext.ImageLocation);
      // Example: image "C:\art\logo.png" with CssId "logo1" gives an asp:Image with ImageUrl
      // "~/Images/logo.png" and id "logo1".
      string renderAspText = string.Format("<asp:Image ImageUrl=\"~/Images/{0}\" id=\"{1}\" runat=\"server\"/>" + Environment.NewLine, originalImage.Name, _action.CssId);
      return renderAspText;
    }

    /// <summary>
    /// Render files 
    /// </summary>
    public override FileDictionary<string> GenerateCode()
    {
      return RenderFiles(_renderContext);
    }

    /// <summary>
    /// Render files to be used.
    /// </summary>
    /// <param name="renderContext">render context.</param>
    /// <returns>FileDictionary of code.</returns>
    public FileDictionary<string> RenderFiles(RenderContext renderContext)
    {
      // Loaded separately from RenderToScreen; both must resolve the same ImageLocation so the tag
      // and the copied file share a name.
      ShowImageActionContext imageActionContext = ContextPersister.LoadShowImageContext(_action.XmlActionConfig);
      
      FileInfo originalImage = new FileInfo(imageActionContext.ImageLocation);
      // The target path is built before the existence check, so a missing source still queries the
      // Images path block.
      string copiedFileNameAndPath = GetCopiedFileNameAndPath(originalImage);

      // A missing source image is skipped quietly and the returned dictionary holds no image file.
      if(originalImage.Exists)
      {
        // CopyFile returns true or throws, so a failed copy raises its error here.
        if (!CopyFile(copiedFileNameAndPath, originalImage, RenderFileType.Html.ToString(), CompileType.Debug, true))
        {
        }
      }
      return _fileDictionary;
    }

    private string GetCopiedFileNameAndPath(FileInfo originalFile)
    {
      // Only the first entry of the "Images" path block is used; the name is appended with no
      // separator, so that path is expected to end with one.
      string imageFolderPath = _codeBroker.GetCodeBlock<string>("PathAbsolute", new object[] {"Images"})[0];
      return imageFolderPath + originalFile.Name;
    }
  }
}
