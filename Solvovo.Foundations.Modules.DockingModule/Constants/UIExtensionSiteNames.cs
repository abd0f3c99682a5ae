/*
 * Exposes the infrastructure's extension site name constants under this module's namespace, adding
 * none.
 */
using Solvovo.Foundations.Infrastructure.Interface.Constants;

namespace Solvovo.Foundations.Modules.DockingModule.Constants
{
    public class UIExtensionSiteNames : Solvovo.Foundations.Infrastructure.Interface.Constants.UIExtensionSiteNames
    {
    }
}
