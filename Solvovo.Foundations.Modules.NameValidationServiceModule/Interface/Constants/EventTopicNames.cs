/*
 * Inherits the infrastructure EventTopicNames class unchanged, adding no topic names of its own.
 */
using System;

namespace Solvovo.Foundations.Modules.NameValidationServiceModule.Interface.Constants
{
	[Serializable]
	public class EventTopicNames : Solvovo.Foundations.Infrastructure.Interface.Constants.EventTopicNames
	{
		public EventTopicNames()
		{
		}
	}
}
