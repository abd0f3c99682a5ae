using System;
using System.Collections.Generic;
using System.Threading;

namespace Solvovo.Foundations.Infrastructure.Interface.Commands
{
    public class CommandQueue
    {
        private Queue<ICommand> _commandQueue = new Queue<ICommand>();
        private AutoResetEvent _newCommandsEvent = new AutoResetEvent(false);
        private object _lockObject = new object();

        /// <summary>
        /// Gets a wait handle that indicates when there are new commands enqueued.
        /// </summary>
        public WaitHandle NewCommandWaitHandle
        {
            get { return _newCommandsEvent; }
        }

        /// <summary>
        /// Adds a new command to the queue.
        /// </summary>
        /// <param name="command">The command to add.</param>
        public void Add(ICommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            lock (_lockObject)
            {
                _commandQueue.Enqueue(command);
                _newCommandsEvent.Set();
            }
        }

        public void Run()
        {
            ICommand command;
            while (TryGetNextCommand(out command))
            {
                try
                {
                    // dispatch the command
                    command.Execute();
                }
                catch
                {
                    // in this case, we swallow the exception here, but in a 
                    // real application you could choose to log it, etc.
                }
            }
        }

        private bool TryGetNextCommand(out ICommand command)
        {
            lock (_lockObject)
            {
                if (_commandQueue.Count == 0)
                {
                    command = null;
                    return false;
                }
                command = _commandQueue.Dequeue();
                return true;
            }
        }
    }
}
