namespace Solvovo.Foundations.Modules.NameValidationServiceModule.Interface
{
	public interface INameValidationService
	{
		/// <summary>
		/// Never null: the returned error has a message (HasError true) when the new name can't be
		/// taken by the owner, and none when it can.
		/// </summary>
		NameValidationError CheckNewName(string oldName, string newName, object owner);
	}
}
