using System;

namespace Solvovo.Foundations.FoundationFramework
{
    /// <summary>
    /// A diagram symbol dragged from the toolbox, standing for a model object.
    /// </summary>
    public interface IToolboxSymbol
    {
        Guid Id { get; set; }
        string LabelText { get; set; }
        object SelectedObject { get; set; }
        void InitializeObject(int count);
    }

    public enum ToolboxViewTypes
    {
        AppFlowHost,
        ScreenHost
    }
}
