// Stand-in for CAB's Microsoft.Practices.CompositeUI.Utility helpers and the Microsoft.Practices.Unity
// namespace, written from the project's callers (they import both namespaces).
using System;

namespace Microsoft.Practices.CompositeUI.Utility
{
    /// <summary>Argument checks.</summary>
    public static class Guard
    {
        public static void ArgumentNotNull(object argumentValue, string argumentName)
        {
            if (argumentValue == null) throw new ArgumentNullException(argumentName);
        }
    }
}

namespace Microsoft.Practices.Unity
{
    /// <summary>The project imports this namespace without using a type from it.</summary>
    public interface IUnityContainer
    {
    }
}
