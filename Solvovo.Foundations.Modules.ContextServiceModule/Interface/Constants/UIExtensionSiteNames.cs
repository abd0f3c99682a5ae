/*
 * Exposes the infrastructure UI extension site names under this module's namespace, adding none of
 * its own.
 */
namespace Solvovo.Foundations.Modules.ContextServiceModule.Interface.Constants
{
    public class UIExtensionSiteNames : Infrastructure.Interface.Constants.UIExtensionSiteNames
    {
    }
}
