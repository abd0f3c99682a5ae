/*
 * Declares generating database objects for a Domain from a DatabaseContext and an IRenderer, and
 * looking up a Scalar's field name.
 */
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Utilities.General;

namespace Solvovo.Foundations.CodeGenerator
{
    public interface IDatabaseGenerator
    {
        void GenerateDatabase(Domain domain, DatabaseContext context, IRenderer renderer);
        void GenerateBaseDatabaseObjects(Domain domain, DatabaseContext context, IRenderer renderer);
        ErrorList<string> GetFieldName(Scalar scalar);
    }
}
