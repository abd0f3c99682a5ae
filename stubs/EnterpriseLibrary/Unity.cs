// Stand-in for the Unity dependency injection container of the patterns & practices libraries
// (namespace Microsoft.Practices.Unity). The project imports the namespace but uses none of its
// types; this marker only makes the namespace exist.
namespace Microsoft.Practices.Unity
{
    internal static class NamespaceMarker
    {
    }
}
