using System;

namespace Solvovo.Foundations.FoundationEngine
{
    /// <summary>
    /// Thrown when a code foundation is entered again while it is generating.
    /// </summary>
    public class CircularDependencyException : Exception
    {
        public CircularDependencyException(string message)
            : base(message)
        {
        }
    }
}
