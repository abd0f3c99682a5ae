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
			// An action type without a wizard (Navigation, Container) gives none.
			if (string.IsNullOrEmpty(action.ActionType.AssemblyInfo.WizardAssemblyLocation))
				return null;
			// The wizard location is relative to the program folder and must not start with a
			// separator; Path.Combine joins them with the separator of the system (Mono on Linux
			// does not read a backslash as one).
			var assemblyLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			var desiredAssembly = Path.Combine(assemblyLocation, action.ActionType.AssemblyInfo.WizardAssemblyLocation);
			var wizardTypeName = action.ActionType.AssemblyInfo.WizardType;
			// InstanceCreator matches the simple type name, so a full type name is cut down to it.
			wizardTypeName = wizardTypeName.Substring(wizardTypeName.LastIndexOf('.') + 1);
			// Constructor arguments are passed in this exact order; the wizard type needs a
			// matching constructor.
			return (IActionWizard) InstanceCreator.CreateInstance(desiredAssembly, wizardTypeName, new object[] { contextService, nameValidationService, action });
		}
	}
}
