/*
 * Defines a fixed set of Visual Studio project types, each pairing a GUID with a display name. The
 * constructor is private, so the four static instances are the only ones, and VsProjectFile tells
 * types apart by reference comparison.
 */
#region Imported Namespaces
using System;
using Solvovo.Foundations.FoundationEngine;
#endregion

namespace Midevia.VisualStudio
{
    /// <summary>
    /// Visual studio representation of a project type.
    /// </summary>
    /// <remarks>
    /// Name           :  VsProjectType.cs
    /// Purpose        :  This class holds the information required to
    ///				   :  identify project types in Visual Studio Projects
    /// Associates     :  IProjectType
    /// </remarks>
    public class VsProjectType : IProjectType
    {
        #region Fields

        private static readonly Guid CSharpProjectGuid
            = new Guid("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}");
        private static readonly Guid WebProjectGuid
            = new Guid("{E24C65DC-7377-472B-9ABA-BC803B73C61A}");
        private static readonly Guid FolderProjectGuid
            = new Guid("{2150E333-8FDC-42A3-9474-1A3956D46DE8}");
        /// <summary>
        /// Same value as CSharpProjectGuid, so DatabaseProject stays distinct from CSharpProject
        /// only because it is a separate instance compared by reference.
        /// </summary>
        private static readonly Guid DatabaseProjectGuid
            = new Guid("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}");
        public static readonly VsProjectType CSharpProject
            = new VsProjectType(CSharpProjectGuid, "CSharp Project");
        public static readonly VsProjectType WebProject
            = new VsProjectType(WebProjectGuid, "Web Project");
        public static readonly VsProjectType FolderProject
            = new VsProjectType(FolderProjectGuid, "Folder Project");
        public static readonly VsProjectType DatabaseProject
            = new VsProjectType(DatabaseProjectGuid, "Database Project");

        private Guid _id;
        private string _name;

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so callers cannot create types beyond the static instances above.
        /// </summary>
        private VsProjectType( Guid id, string name)
        {
            _id = id;
            _name = name;
        }

        #endregion

        #region IProject Members

        /// <summary>
        /// VsProjectFile writes this in braced upper-case form as the first GUID of a solution
        /// Project line.
        /// </summary>
        public Guid Id
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
        }

        #endregion
    }
}
