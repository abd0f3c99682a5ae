/*
 * View contract holding the object it shows, readable and writable.
 */
namespace Solvovo.Foundations.Modules.DockingModule
{
    public interface IPropertiesView
    {
        object SelectedObject { get; set;}
    }
}
