using System;
using System.Xml;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Resources;

namespace Solvovo.Foundations.Persisters
{
	/// <summary>
	/// Loads and Persist contexts to Xml and back
	/// </summary>
	public static class ContextPersister
	{

		#region Serialise

		/// <summary>
		/// Each Persist method here returns null for any context, so a caller must test the result
		/// before reading it or appending it to another document.
		/// </summary>
		public static XmlDocument PersistSearchContext(SearchActionContext context)
		{
			return null;
		}

		/// <summary>
		/// Each Load method returns null whatever the XML holds. The domain argument is not read,
		/// and a null result must be handled as "no context".
		/// </summary>
		public static SearchActionContext LoadSearchContext(XmlDocument xml, Domain domain)
		{
			return null;
		}

		public static XmlDocument PersistTextContext(TextActionContext context)
		{
			return null;
		}

		public static TextActionContext LoadTextContext(XmlDocument xml)
		{
			return null;
		}

		public static XmlDocument PersistNavigationContext(NavigationActionContext context)
		{
			return null;
		}

		public static NavigationActionContext LoadNavigationContext(XmlDocument xml)
		{
			return null;
		}

		public static XmlDocument PersistThingCreatorContext(ThingCreatorActionContext context)
		{
			return null;
		}

		/// <summary>
		/// Some loaders take an XmlNode and others a whole XmlDocument. XmlDocument derives from
		/// XmlNode, so a document can be passed to either kind.
		/// </summary>
		public static ThingCreatorActionContext LoadThingCreatorContext(XmlNode xml, Domain domain)
		{
			return null;
		}

		public static XmlDocument PersistThingDeleteContext(ThingDeleteActionContext context)
		{
			return null;
		}

		public static ThingDeleteActionContext LoadThingDeleteContext(XmlDocument xml, Domain domain)
		{
			return null;
		}

		public static XmlDocument PersistContainerContext(ContainerActionContext context)
		{
			return null;
		}

		/// <summary>
		/// The existingActions dictionary is neither read nor changed here.
		/// </summary>
		public static ContainerActionContext LoadContainerContext(XmlDocument xml, System.Collections.Generic.Dictionary<Guid, FoundationAction> existingActions)
		{
			return null;
		}

		public static XmlDocument PersistDetailsViewContext(DetailsViewActionContext context)
		{
			return null;
		}

		public static DetailsViewActionContext LoadDetailsViewContext(XmlNode xml, Domain domain)
		{
			return null;
		}

        public static XmlDocument PersistThingOverviewContext(ThingOverviewActionContext context)
        {
            return null;
        }

        public static ThingOverviewActionContext LoadThingOverviewContext(XmlNode xml, Domain domain)
        {
            return null;
        }

		public static XmlDocument PersistGridContext(GridActionContext context)
		{
			return null;
		}

		public static GridActionContext LoadGridContext(XmlNode xml, Domain domain)
		{
			return null;
		}
        
		public static XmlDocument PersistShowImageContext(ShowImageActionContext context)
		{
			return null;
		}

		public static ShowImageActionContext LoadShowImageContext(XmlNode xml)
		{
			return null;
		}
		#endregion
	}
}
