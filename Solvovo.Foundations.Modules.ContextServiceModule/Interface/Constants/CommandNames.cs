using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Modules.ContextServiceModule.Interface.Constants
{
    /// <summary>
    /// Constants of class CommandNames.
    /// </summary>
    public class CommandNames:Infrastructure.Interface.Constants.CommandNames
    {
    }
}
