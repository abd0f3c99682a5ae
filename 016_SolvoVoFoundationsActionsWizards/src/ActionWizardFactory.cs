using System.IO;
using System.Reflection;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.Utilities.General;

namespace Solvovo.Foundations.Actions.Wizards.Factory
{
	public static class ActionWizardFactory
	{        
		public static IActionWizard GetActionWizard(FoundationAction action, IContextService contextService, INameValidationService nameValidationService)
		{
			// The trailing backslash is needed because the wizard location is joined by plain
			// string concatenation, so the relative path from the action type must not start with
			// a separator.
			var assemblyLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
			var desiredAssembly = assemblyLocation + action.ActionType.AssemblyInfo.WizardAssemblyLocation;
			var storeTypeFromAssembly = action.ActionType.AssemblyInfo.WizardType;
			// Constructor arguments are passed in this exact order; the wizard type needs a
			// matching constructor.
			return (IActionWizard) InstanceCreator.CreateInstance(desiredAssembly, storeTypeFromAssembly, new object[] { contextService, nameValidationService, action });
		}
	}
}
