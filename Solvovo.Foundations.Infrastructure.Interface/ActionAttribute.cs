using System;

namespace Solvovo.Foundations.Infrastructure.Interface
{
    /// <summary>
    /// Used to allow the system to map various objects and/or methods to hook into services
    /// that aid in loading and mapping services together dynamically.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
    public class ActionAttribute: Attribute
    {
        string _actionName;
        public ActionAttribute(string actionName)
        {
            _actionName = actionName;
        }
        public string ActionName
        {
            get { return _actionName; }
            set { _actionName = value; }
        }
    }
}
