namespace Solvovo.Foundations.Infrastructure.Interface.Constants
{
    public class CommandNames
    {
        public const string CloseApplication = "CloseApplication";
        public const string MagicButton = "MagicButton";

    }
}
