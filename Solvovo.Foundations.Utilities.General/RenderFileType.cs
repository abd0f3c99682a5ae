namespace Solvovo.Foundations.Utilities.General
{
    /// <summary>
    /// This enum is a definition of types that we can build with the "new," i.e., as of 7/17/2006, way of doing things.
    /// </summary>
    public enum RenderFileType
    {
        /// <summary>
        /// None is the default value, so a RenderDataType built without a file type ends up here.
        /// </summary>
        None,
        Assembly,
        AssemblyInfo,
        BusinessObject,
        BusinessObjectHelper,
        BusinessObjectFactory,
        BusinessObjectTest,
        Css,
        Database,
        DataController,
        Image,
        Persister,
        PersisterHelper,
        PersisterReferencedAssembly,
        StoredProcedure,
        Test,
        UserControl,
        VisualStudioProject,
        VisualStudioSolution,
        WebScreen,
        WebsiteGenericsTools,
        CSharp,
        Html,
        Text,
        Xml
    }
}
