using System;

namespace Solvovo.Foundations.Infrastructure.Interface
{
    public class EventArgs<T> : EventArgs
    {
        T _data;
        public EventArgs(T data)
        {
            _data = data;
        }

        public T Data
        {
            get { return _data; }
        }
    }
}
