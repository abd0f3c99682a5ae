namespace Solvovo.Foundations.Modules.DockingModule.Constants
{
    /// <summary>
    /// The inherited topic names, and the topic the App views pane publishes to open the domain
    /// diagram.
    /// </summary>
    public class EventTopicNames : Solvovo.Foundations.Infrastructure.Interface.Constants.EventTopicNames
    {
        public const string CreateDomainDocument = "CreateDomainDocument";
    }
}
