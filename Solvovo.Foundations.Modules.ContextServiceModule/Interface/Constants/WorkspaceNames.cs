namespace Solvovo.Foundations.Modules.ContextServiceModule.Interface.Constants
{
    /// <summary>
    /// Constants of class WorkspaceNames.
    /// </summary>
    public class WorkspaceNames : Infrastructure.Interface.Constants.WorkspaceNames
    {
    }
}
