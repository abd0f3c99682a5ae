/*
 * Toolbox view contract: load or clear a symbol palette, add action types grouped by
 * classification, hide everything, or show by active type name.
 */
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Syncfusion.Windows.Forms.Diagram;

namespace Solvovo.Foundations.Modules.DockingModule
{
    public interface IToolbox
    {
        void AddShapePalette(SymbolPalette palette);
        void ClearShapePalette();
        void AddActions(Dictionary<ActionClassification, List<ActionType>> actions);
        void HideAll();
        void Show(string activeType);
    }
}
