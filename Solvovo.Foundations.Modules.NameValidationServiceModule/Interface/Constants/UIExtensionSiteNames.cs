/*
 * Inherits the infrastructure UIExtensionSiteNames class unchanged; the empty constructor only
 * calls the base one.
 */
using System;

namespace Solvovo.Foundations.Modules.NameValidationServiceModule.Interface.Constants
{
	[Serializable]
	public class UIExtensionSiteNames : Solvovo.Foundations.Infrastructure.Interface.Constants.UIExtensionSiteNames
	{
		public UIExtensionSiteNames()
		{
		}
	}
}
