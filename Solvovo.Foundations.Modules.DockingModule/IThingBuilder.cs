/*
 * View contract holding one Thing to edit, shown or hidden on demand.
 */
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Modules.DockingModule
{
    public interface IThingBuilder
    {
        void Show(bool show);
        Thing Thing { get; set; }
    }
    
}
