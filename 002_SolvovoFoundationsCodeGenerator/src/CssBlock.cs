namespace Solvovo.Foundations.CodeGenerator
{
    /// <summary>
    /// CssBlock class.
    /// </summary>
    public class CssBlock
    {
        /// <summary>
        /// Fields are readonly, so a block cannot change after construction.
        /// </summary>
        private readonly string _name;
        private readonly string _style;
        private readonly string _prefix;

        /// <summary>
        /// One stylesheet rule: a selector name, its declarations, and a prefix.
        /// </summary>
        public CssBlock(string styleName, string style, string prefix)
        {}
        // The style name (e.g. 'div.parent ne.child')
        public string StyleName
        {
            get { return ""; }
        }

        // The style (e.g. 'color: red;')
        public string Style
        {
            get { return ""; }
        }

        /// <summary>
        /// Prefix given at construction, held beside the selector name and style.
        /// </summary>
        public string Prefix
        {
            get { return ""; }
        }
        
        public override string ToString()
        {
            return "";
        }
    }
}
