/*
 * Declares generating business objects and their factories for a Domain, and building the factory
 * call for a single Thing as an ErrorList of strings.
 */
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Utilities.General;

namespace Solvovo.Foundations.CodeGenerator
{
    public interface IThingRenderer
    {
        void GenerateBusinessObjects(Domain domain, BusinessObjectContext context, IRenderer renderer);
        void GenerateObjectFactories(Domain domain, BusinessObjectContext context, IRenderer renderer);
        ErrorList<string> GenerateObjectFactoryCall(Thing thing, BusinessObjectContext context);
    }
}
