using System;

namespace Solvovo.Foundations.Infrastructure.Interface.Commands
{
    /// <summary>
    /// Implements the simple, non-generic command that does not participate in 
    /// queued operations .
    /// </summary>
    /// <typeparam name="TService">The type of service to call.</typeparam>
    public abstract class Command<TService> : ICommand where TService : ISupportsTimeout
    {
        private TService _service;
        private int _timeout;

        protected Command(TService service, int timeout)
        {
            _service = service;
            _timeout = timeout;
        }

        /// <summary>
        /// Provides derived classes with the proxy's strongly-typed 
        /// service instance.
        /// </summary>
        protected TService Service
        {
            get { return _service; }
        }

        /// <summary>
        /// Gets or sets the timeout value for the command.
        /// </summary>
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        /// <summary>
        /// Performs the command. A failure of the work is passed on to the caller.
        /// </summary>
        public void Execute()
        {
            try
            {
                DoExecute();
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected abstract void DoExecute();

    }

}
