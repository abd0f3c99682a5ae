/*
 * Describes a generated Delete method for a business object: it is named Delete, takes one
 * argument typed by the thing's class name, returns void and has a Render that does nothing.
 */
using System;

using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Utilities.CSharp;
using Solvovo.Foundations.CodeGenerator;

namespace Midevia.Action
{
	public class Delete : IRenderableMethodDecorator
	{
      #region Private data members

		#region MethodName
		private string MethodName = "Delete";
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
		public void Render(Thing thing, RenderContext context)
		{

		}
        #endregion

      #endregion

		#region GetStoredProcedure
		public static string GetStoredProcedure(Thing thing, string StoredProcedurePrefix)
		{
			// For prefix "usp_" and class name "Customer" this gives "usp_DeleteCustomer"; C#
			// concatenation treats a null prefix as empty.
			return StoredProcedurePrefix + "Delete" + ClassUtils.GetClassName(thing);
		}
		#endregion
   }
}
