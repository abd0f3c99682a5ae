using System;
using System.Threading;
using Solvovo.Foundations.Infrastructure.Interface.Commands;

namespace Solvovo.Foundations.Infrastructure.Interface
{

    /// <summary>
    /// Base-class proxy to a local object.
    /// </summary>
    /// <typeparam name="TService">The type of proxied service.</typeparam>
    public abstract class ServiceProxy<TService> where TService : ISupportsTimeout
    {
        private TService _service;
        private Thread _thread;
        private CommandQueue _queue = new CommandQueue();
        private ManualResetEvent _shutdownEvent = new ManualResetEvent(false);

        protected ServiceProxy(TService service)
        {
            _service = service;

            // start the thread
            _thread = new Thread(ThreadHandler);
            _thread.IsBackground = true;
            _thread.Start();
        }

        /// <summary>
        /// Provides a strongly typed local service object.
        /// </summary>
        protected TService Service
        {
            get { return _service; }
        }

        protected CommandQueue Queue
        {
            get { return _queue; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // signal the thread to quit
                _shutdownEvent.Set();
                _thread.Join();
            }
        }
        private void ThreadHandler()
        {
            // work with the thread until we signal done
            while (true)
            {
                int result = WaitHandle.WaitAny(new WaitHandle[]{
                    _shutdownEvent, _queue.NewCommandWaitHandle});

                if (result == 0)
                {
                    return;
                }

                // if we're here, there's new commands in the queue
                Queue.Run();
            }
        }
    }
}
