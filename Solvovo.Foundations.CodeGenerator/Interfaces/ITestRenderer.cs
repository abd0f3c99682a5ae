/*
 * Declares generating business-object tests for a Domain from a BusinessObjectContext and an
 * IRenderer.
 */
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.CodeGenerator;

namespace Solvovo.Foundations.CodeGenerator.Interfaces
{
    public interface ITestRenderer
    {
        void GenerateBusinessObjectTests(Domain domain, BusinessObjectContext context, IRenderer renderer);
    }
}
