using System;
using System.Globalization;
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
		/// Both overloads parse the written XML into a new document; malformed XML throws an
		/// XmlException.
		/// </summary>
		public static XmlDocument MakeXmlDoc(StringWriter stream)
		{
			return MakeXmlDoc(stream.ToString());
		}


		public static XmlDocument MakeXmlDoc(string xmlString)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(xmlString);
			return xmlDoc;
		}

		public static ThingSymbol MakeThingSymbolFromThing(Thing thing)
		{
			ThingSymbol symbol = new ThingSymbol();
			symbol.Thing = thing;
			symbol.LabelText = thing.Name;
			return symbol;
		}

		#region Writing and reading helpers of the persisters

		internal static XmlDocument NewDoc(string rootName, out XmlElement root)
		{
			XmlDocument xmlDoc = new XmlDocument();
			root = xmlDoc.CreateElement(rootName);
			xmlDoc.AppendChild(root);
			return xmlDoc;
		}

		internal static XmlElement Add(XmlElement parent, string name)
		{
			return (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
		}

		/// <summary>
		/// Appends a copy of the root element of child (nothing when child is null or empty).
		/// </summary>
		internal static XmlElement Append(XmlElement parent, XmlNode child)
		{
			XmlElement element = child as XmlElement ?? (child is XmlDocument ? ((XmlDocument)child).DocumentElement : null);
			return element == null ? null : (XmlElement)parent.AppendChild(parent.OwnerDocument.ImportNode(element, true));
		}

		/// <summary>
		/// Writes the value in the invariant culture; a null value writes no attribute.
		/// </summary>
		internal static void Attr(XmlElement element, string name, object value)
		{
			if (value != null)
				element.SetAttribute(name, Convert.ToString(value, CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// The element a loader reads: the root of a document, the root of the document of an XML
		/// declaration, or the element itself. A name given must match, else an ArgumentException
		/// with <paramref name="message"/> (by default XmlRootNotCorrectType) is thrown.
		/// </summary>
		internal static XmlElement Root(XmlNode node, string name, string message)
		{
			if (node is XmlDocument)
				node = ((XmlDocument)node).DocumentElement;
			else if (node is XmlDeclaration)
				node = node.OwnerDocument.DocumentElement;
			XmlElement element = node as XmlElement;
			if (element == null || (name != null && element.Name != name))
				throw new ArgumentException(message ?? ExceptionMessages.XmlRootNotCorrectType);
			return element;
		}

		internal static XmlElement Root(XmlNode node, string name)
		{
			return Root(node, name, null);
		}

		/// <summary>
		/// A new document holding a copy of the element (null for null).
		/// </summary>
		internal static XmlDocument ToDoc(XmlNode element)
		{
			if (element == null)
				return null;
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.AppendChild(xmlDoc.ImportNode(element, true));
			return xmlDoc;
		}

		internal static string Str(XmlNode node, string name)
		{
			XmlAttribute attribute = node.Attributes == null ? null : node.Attributes[name];
			return attribute == null ? null : attribute.Value;
		}

		internal static bool Bool(XmlNode node, string name)
		{
			string value = Str(node, name);
			return value != null && Boolean.Parse(value);
		}

		internal static int Int(XmlNode node, string name)
		{
			string value = Str(node, name);
			return value == null ? 0 : Int32.Parse(value, CultureInfo.InvariantCulture);
		}

		internal static float Float(XmlNode node, string name)
		{
			string value = Str(node, name);
			return value == null ? 0f : Single.Parse(value, CultureInfo.InvariantCulture);
		}

		internal static Guid GuidOf(XmlNode node, string name)
		{
			string value = Str(node, name);
			return value == null ? Guid.Empty : new Guid(value);
		}

		internal static T Enum<T>(XmlNode node, string name) where T : struct
		{
			string value = Str(node, name);
			return value == null ? default(T) : (T)System.Enum.Parse(typeof(T), value);
		}

		/// <summary>
		/// The child elements of node with the given name (all child elements for null).
		/// </summary>
		internal static System.Collections.Generic.List<XmlElement> Children(XmlNode node, string name)
		{
			System.Collections.Generic.List<XmlElement> children = new System.Collections.Generic.List<XmlElement>();
			if (node != null)
				foreach (XmlNode child in node.ChildNodes)
					if (child is XmlElement && (name == null || child.Name == name))
						children.Add((XmlElement)child);
			return children;
		}

		internal static Thing FindThing(Domain domain, Guid id)
		{
			return domain == null || id == Guid.Empty ? null : domain.GetThing(id);
		}

		/// <summary>
		/// The Scalar with the given id among the Things of the domain, or null.
		/// </summary>
		internal static Scalar FindScalar(Domain domain, Guid id)
		{
			Scalar scalar = null;
			if (domain != null)
				foreach (Thing thing in domain.Things)
					if (thing.ScalarFields != null && thing.ScalarFields.TryGetValue(id, out scalar))
						return scalar;
			return null;
		}

		/// <summary>
		/// The Relation with the given id among the Things of the domain, or null.
		/// </summary>
		internal static Relation FindRelation(Domain domain, Guid id)
		{
			Relation relation = null;
			if (domain != null)
				foreach (Thing thing in domain.Things)
					if (thing.RelatedThings != null && thing.RelatedThings.TryGetValue(id, out relation))
						return relation;
			return null;
		}
		#endregion
	}
}
