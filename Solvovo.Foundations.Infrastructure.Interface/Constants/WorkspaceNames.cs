namespace Solvovo.Foundations.Infrastructure.Interface.Constants
{
    public class WorkspaceNames
    {
        public const string TabbedMdiWorkspace = "TabbedMdiWorkspace";

        public const string DockWorkspace = "DockWorkspace";
    }
}
