/*
 * Inherits the infrastructure WorkspaceNames class unchanged, declaring no workspace names of its
 * own.
 */
using System;

namespace Solvovo.Foundations.Modules.NameValidationServiceModule.Interface.Constants
{
	[Serializable]
	public class WorkspaceNames : Solvovo.Foundations.Infrastructure.Interface.Constants.WorkspaceNames
	{
		public WorkspaceNames()
		{
		}
	}
}
