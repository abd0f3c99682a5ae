namespace Solvovo.Foundations.FoundationBlocks.Actions
{
    /// <summary>
    /// The assembly files (relative to the program) and type names of an action type's renderer
    /// and wizard.
    /// </summary>
    public class ActionAssemblyInfo
    {
        public string RendererAssemblyLocation { get; set; }
        public string RendererType { get; set; }
        public string WizardAssemblyLocation { get; set; }
        public string WizardType { get; set; }
    }
}
