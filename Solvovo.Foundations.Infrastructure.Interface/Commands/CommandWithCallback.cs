namespace Solvovo.Foundations.Infrastructure.Interface.Commands
{
    /// <summary>
    /// Implements a queueable command that returns a value 
    /// through the specified delegate when the operation has completed.
    /// </summary>
    /// <typeparam name="TService">The type of service to call.</typeparam>
    /// <typeparam name="TReturnType">The type of the callback method parameter.</typeparam>
    public abstract partial class CommandWithCallback<TService, TReturnType>
        : Command<TService>
        where TService : ISupportsTimeout
    {
        private CommandWithCallback<TService, TReturnType>.CallbackType _callback;

        protected CommandWithCallback(TService service, int timeout, CommandWithCallback<TService, TReturnType>.CallbackType callback)
            : base(service, timeout)
        {
            _callback = callback;
        }

        protected sealed override void DoExecute()
        {
            // get the result
            TReturnType result = DoCallService();
            // make sure there are listeners connected
            if (_callback != null)
            {
                // if there are, send back the result
                _callback(result);
            }
        }

        /// <summary>
        /// Derived classes must implement this method to execute commands that
        /// return values to be passed back as a callback.
        /// </summary>
        /// <returns>The object to be passed back through the delegate.</returns>
        protected abstract TReturnType DoCallService();
    }
}
