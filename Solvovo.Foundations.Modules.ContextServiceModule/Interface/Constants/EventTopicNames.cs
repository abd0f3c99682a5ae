namespace Solvovo.Foundations.Modules.ContextServiceModule.Interface.Constants
{
    /// <summary>
    /// Constants of class EventTopicNames.
    /// </summary>
    public class EventTopicNames:Infrastructure.Interface.Constants.EventTopicNames
    {
    }
}
