// Stand-in for the Microsoft Enterprise Library Validation Application Block design-time namespace
// (Microsoft.Practices.EnterpriseLibrary.Validation.Validators.Design). The project imports the
// namespace but uses none of its types; this marker only makes the namespace exist.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators.Design
{
    internal static class NamespaceMarker
    {
    }
}
