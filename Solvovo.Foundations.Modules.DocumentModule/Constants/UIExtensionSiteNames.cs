/*
 * Gives the document module its own UIExtensionSiteNames type, which adds nothing to the
 * infrastructure's base constants.
 */
using Solvovo.Foundations.Infrastructure.Interface.Constants;

namespace Solvovo.Foundations.Modules.DocumentModule.Constants
{
    public class UIExtensionSiteNames : Infrastructure.Interface.Constants.UIExtensionSiteNames
    {
        public UIExtensionSiteNames()
        {
        }
    }
}
