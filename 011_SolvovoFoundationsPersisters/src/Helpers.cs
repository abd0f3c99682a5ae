using System.IO;
using System.Xml;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Resources;

namespace Solvovo.Foundations.Persisters
{

	/// <summary>
	/// A static helpers type
	/// </summary>
	public static class Helpers
	{
		/// <summary>
		/// Both overloads return null even for well-formed XML, so callers must not load or query
		/// the result unchecked.
		/// </summary>
		public static XmlDocument MakeXmlDoc(StringWriter stream)
		{
			return null;
		}


		public static XmlDocument MakeXmlDoc(string xmlString)
		{
			return null;
		}

		public static ThingSymbol MakeThingSymbolFromThing(Thing thing)
		{
			return null;
		}
	}
}
