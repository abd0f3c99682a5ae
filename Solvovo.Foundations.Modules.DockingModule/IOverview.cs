/*
 * Write-only contract through which a view receives the current diagram.
 */
using Syncfusion.Windows.Forms.Diagram.Controls;

namespace Solvovo.Foundations.Modules.DockingModule
{
    public interface IOverview
    {
        Diagram CurrentDiagram { set; }
    }
}
