using System.Collections.Generic;

namespace Solvovo.Foundations.CodeGenerator
{
    /// <summary>
    /// Style blocks gathered by action renderers for screen and global stylesheets.
    /// </summary>
    public class CssBlockList : List<CssBlock>
    {
        public CssBlockList() : base() { }
        public bool ContainsStyleName(string styleName)
        {
            return true;
        }
    }
}
