using System;

namespace Solvovo.Foundations.Infrastructure.Interface.Services
{
    [Serializable]
    public class EntityTranslatorException : Exception
    {
        public EntityTranslatorException()
        { }

        public EntityTranslatorException(string message)
            : base(message)
        { }

        public EntityTranslatorException(string message, Exception innerException)
            : base(message, innerException)
        { }

    }
}
