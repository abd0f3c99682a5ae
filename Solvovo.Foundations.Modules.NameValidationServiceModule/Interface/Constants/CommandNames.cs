/*
 * Inherits the infrastructure CommandNames class unchanged, so this module's namespace offers the
 * same members.
 */
using System;

namespace Solvovo.Foundations.Modules.NameValidationServiceModule.Interface.Constants
{
	[Serializable]
	public class CommandNames : Solvovo.Foundations.Infrastructure.Interface.Constants.CommandNames
	{
		public CommandNames()
		{
		}
	}
}
