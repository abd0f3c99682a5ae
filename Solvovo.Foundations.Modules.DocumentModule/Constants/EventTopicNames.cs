/*
 * Event topics of this module, all inherited from the infrastructure.
 */
namespace Solvovo.Foundations.Modules.DocumentModule.Constants
{
public class EventTopicNames:Solvovo.Foundations.Infrastructure.Interface.Constants.EventTopicNames
{
}
}
