using System;
using System.Collections.Generic;
using System.Reflection;

namespace Solvovo.Foundations.Utilities.General
{
    public static class AttributeExtensions
    {
        /// <summary>
        /// The custom attributes of type T on the member, inherited ones included.
        /// </summary>
        public static List<T> GetAttributes<T>(MemberInfo member) where T : Attribute
        {
            return new List<T>((T[])member.GetCustomAttributes(typeof(T), true));
        }
    }
}
