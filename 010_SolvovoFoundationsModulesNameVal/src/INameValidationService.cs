namespace Solvovo.Foundations.Modules.NameValidationServiceModule.Interface
{
	public interface INameValidationService
	{
		/// <summary>
		/// A returned error always reports HasError true, so that flag never signals success.
		/// </summary>
		NameValidationError CheckNewName(string oldName, string newName, object owner);
	}
}
