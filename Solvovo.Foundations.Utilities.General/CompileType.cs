/*
 * Names the categories FileInfoExt attaches to a file; Unknown, being first, is the default value.
 */
namespace Solvovo.Foundations.Utilities.General
{
    public enum CompileType
    {
        Unknown,
        None,
        Compile,
        Content,
        EmbeddedResource,
        CodeBehind,
        Web,
        DynamicWeb,
        Debug,
        Plugin,
        Resource,
        BinaryCommon
    }
}
