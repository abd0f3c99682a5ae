/*
 * Prompts, captions and status texts for the designer's dialogs, kept as constants so that each
 * wording lives in one place.
 */
namespace Solvovo.Foundations.UI.Constants
{
    public static class Messages
    {
        public const string NoDatabase = "No database selected.";
        public const string NoLoginInfo = "No login information provided.";
        public const string EnterUserNameOrWindowsAuth = "Please enter a username or select Windows Authentication.";
        /// <summary>
        /// Shown by DataSourceControl both when an entry has neither a server nor a connection
        /// string and when it lacks a database name.
        /// </summary>
        public const string EnterConnectionStringOrChooseDatabase = "Please enter a connection string or choose a server.";
        public const string ErrorAccessingDatabase = "Error Accessing Database";
        public const string CreateCRUDActions = "Would you like AppBuilder to create CRUD actions for imported things?";
        public const string CreateActions = "Create Actions?";
        public const string CreateEdit = "Create and Edit";
        public const string NoApplication = "No application";
        public const string GeneratedFiles = "Generated Files";
        public const string ItemNamesConflictWithKeywords = "Some items have names that conflict with keywords or other objects.";
        public const string PleaseRenamePressOk = "Please rename them and press 'Ok'";
        public const string RenameObjects = "Rename Objects";
    }
}
