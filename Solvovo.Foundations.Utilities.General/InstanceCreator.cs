using System;
using System.IO;
using System.Reflection;

namespace Solvovo.Foundations.Utilities.General
{
    /// <summary>
    /// Enables dynamic loading of a class.
    /// </summary>
    public static class InstanceCreator
    {
        /// <summary>
        /// Dynamically loads the Assembly at the specified path, and creates an instance of the type specified by type.
        /// </summary>
        /// <param name="assemblyPath"></param>
        /// <param name="typeToCreate"></param>
        /// <param name="args">Arguments to the constructor.</param>
        /// <returns></returns>
        public static object CreateInstance(string assemblyPath, string typeToCreate, params object[] args)
        {
            object retval = null;
            try
            {
                // Relative paths resolve against the directory of this assembly, not the current
                // working directory.
                string resolvedAssemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";

                if (!Path.IsPathRooted(assemblyPath))
                {
                    resolvedAssemblyPath += assemblyPath;
                }
                else
                {
                    resolvedAssemblyPath = assemblyPath;
                }

                Assembly assembly = Assembly.LoadFrom(resolvedAssemblyPath);
                // Matches the simple or the full type name; if several types match, each is
                // created and the last one wins. Returns null when none matches.
                foreach (Type type in assembly.GetTypes())
                {
                    if (type.Name == typeToCreate || type.FullName == typeToCreate)
                    {
                        // Args must fit a public constructor, or Activator throws.
                        retval = Activator.CreateInstance(type, args);
                    }
                } 
            }
            catch (Exception ex)
            {
                // Any failure, including loading, type lookup and constructor errors, is wrapped
                // in an exception that keeps the cause as InnerException.
                throw new Exception("Instance Creator threw an exception", ex);
            }
            return retval;
        }        
    }
}
