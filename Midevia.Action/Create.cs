/*
 * Describes a generated Save method for a business object: it is named Save, takes one argument
 * typed by the thing's class name, returns void and has an empty Render. GetStoredProcedure builds
 * the matching procedure name.
 */
using System;

using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Utilities.CSharp;
using Solvovo.Foundations.CodeGenerator;


namespace Midevia.Action
{
	/// <summary>
	/// Saves (Insert/Update) a business object into the database.
	/// </summary>
	public class Create : IRenderableMethodDecorator
	{
	  #region Private data members

		#region MethodName
		private string MethodName = "Save";
		#endregion

      #endregion

      #region IMethodDecorator Members

		#region GetMethodName
		public string GetMethodName(Thing thing)
		{
			return MethodName;
		}
		#endregion

		#region GetMethodArgument
		public string GetMethodArgument(Thing thing)
		{
			return ClassUtils.GetClassName(thing);
		}
		#endregion

		#region GetMethodReturnType
		public string GetMethodReturnType(Thing thing)
		{
			return "void";
		}
        #endregion

		#region Render
		/// <summary>
		/// Render writes nothing; the decorator only supplies the parts of the method signature.
		/// </summary>
		public void Render(Thing thing, RenderContext context)
		{

		}
        #endregion

      #endregion

		#region GetStoredProcedure
		public static string GetStoredProcedure(Thing thing, string StoredProcedurePrefix)
		{
			// For prefix "usp_" and class name "Customer" this gives "usp_InsertUpdateCustomer".
			return StoredProcedurePrefix + "InsertUpdate" + ClassUtils.GetClassName(thing);
		}
		#endregion
   }
}
