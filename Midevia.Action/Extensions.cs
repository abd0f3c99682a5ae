/*
 * Holds the file extensions for ASP.NET user control markup and code-behind files.
 */
using System;


using Solvovo.Foundations.CodeGenerator;

namespace Midevia.Action
{
    public static class Extensions
    {
        public static readonly string UserControlCodeBehind = ".ascx.cs";
        public static readonly string UserControl = ".ascx";
     }
}
