/*
 * An empty holder for this module's view names.
 */
namespace Solvovo.Foundations.Modules.DocumentModule.Constants
{
public static class ViewNames
{
}
}
