/*
 * Words put into the captions of the File menu's New items.
 */
namespace Solvovo.Foundations.Modules.DocumentModule.Constants
{
public static class MenuItemNames
{
public const string Application = "Application";
public const string Screen = "Screen";
}
}
