/*
 * Delegate type that receives a command's result of type TReturnType.
 */
namespace Solvovo.Foundations.Infrastructure.Interface.Commands
{
    public abstract partial class CommandWithCallback<TService, TReturnType>
    {
        public delegate void CallbackType(TReturnType result);
    }
}
