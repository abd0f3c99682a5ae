namespace Solvovo.Foundations.Infrastructure.Interface.Commands
{
    /// <summary>
    /// A queued service command.
    /// </summary>
    public interface ICommand
    {
        void Execute();
    }

    /// <summary>
    /// A service that commands call with a timeout.
    /// </summary>
    public interface ISupportsTimeout
    {
    }
}
