/*
 * Holds fixed English texts for exception messages as public constants; Helpers.Root throws an
 * ArgumentException with XmlRootNotCorrectType when it is passed no message of its own.
 */
using System;

namespace Solvovo.Foundations.Persisters
{
	public static class ExceptionMessages
	{
		public const string CircularDependency = "Code foundation entered again while it is generating";
		public const string ArgumentNotXmlThing = "Argument not xml 'Thing' type";
		public const string ArgumentNotXmlUser = "Argument not xml 'User' type";
		public const string ArgumentNotXmlRole = "Argument not xml 'Role' type";
		public const string BusinessObjectTypeNotKnown = "BusinessObject Type not known";
		public const string BusinessObjectNotInDomain = "BusinessObject not found in domain or thing";
		public const string ArgumentNotXmlRelation = "Argument not xml 'Relation' type";
		/// <summary>
		/// Because this is a const, its text is copied into each caller when the caller is
		/// compiled.
		/// </summary>
		public const string XmlRootNotCorrectType = "xml root node not of correct type";
	}
		
}
