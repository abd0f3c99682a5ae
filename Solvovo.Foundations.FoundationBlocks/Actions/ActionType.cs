using System.Drawing;

namespace Solvovo.Foundations.FoundationBlocks.Actions
{
    /// <summary>
    /// A kind of action the program offers, with the assemblies of its renderer and wizard.
    /// </summary>
    public class ActionType
    {
        public string Name { get; set; }
        public ActionClassification Classification { get; set; }
        public Image Image { get; set; }
        public string ToolTip { get; set; }
        public ActionAssemblyInfo AssemblyInfo { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
