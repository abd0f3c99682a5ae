/*
 * Kinds of action: search, text, navigation, create/edit/view, or other.
 */
namespace Solvovo.Foundations.FoundationBlocks.Actions
{
    public enum ActionClassification
    {
	    Search,
	    Text,
	    Navigation,
	    CreateAndEditOrView,
        Other
    }
}
