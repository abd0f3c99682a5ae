using System.Xml;

namespace Solvovo.Foundations.Infrastructure.Interface.BusinessEntities
{
    /// <summary>
    /// The stored XML of a document of the open application.
    /// </summary>
    public interface IDocumentContainer
    {
        XmlDocument XmlDocument { get; set; }
    }
}
