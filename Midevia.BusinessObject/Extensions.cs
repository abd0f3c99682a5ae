/*
 * Holds the file extension of generated C# sources as a shared constant.
 */
using Solvovo.Foundations.FoundationEngine;
namespace Midevia.BusinessObject {
	public static class Extensions {
		public const string CSharpFile = ".cs";
	}
}
