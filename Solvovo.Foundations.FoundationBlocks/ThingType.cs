/*
 * Kinds of Thing; the Thing constructors use GenericType unless given another.
 */
namespace Solvovo.Foundations.FoundationBlocks
{
    public enum ThingType
    {
        GenericType,
        Enumeration,
        Custom,
        ExternalCompoundType,
        Validator
    }
}
