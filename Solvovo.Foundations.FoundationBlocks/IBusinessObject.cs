namespace Solvovo.Foundations.FoundationBlocks
{
    /// <summary>
    /// Marks the model objects (Thing, Scalar, Relation) that database metadata can point at.
    /// </summary>
    public interface IBusinessObject
    {
    }
}
