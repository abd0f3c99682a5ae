/*
 * Workspace names of this module, all inherited from the infrastructure.
 */
namespace Solvovo.Foundations.Modules.DocumentModule.Constants
{
public class WorkspaceNames : Solvovo.Foundations.Infrastructure.Interface.Constants.WorkspaceNames
{
}
}
