using System;
using System.Collections.Generic;
using Solvovo.Foundations.CodeGenerator;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Utilities.CSharp;

namespace Midevia.Action
{
  /// <summary>
  /// GetAll
  /// </summary>
  public class GetAll : IRenderableMethodDecorator
  {
    /// <summary>
    /// Fixed name for every Thing; pairs with the "GetAll" stored procedure name built below.
    /// </summary>
    private readonly string MethodName = "GetAll";

    /// <summary>
    /// Returns the name of the method.
    /// </summary>
    /// <param name="thing"> The Thing.</param>
    /// <returns>The method name.</returns>
    public string GetMethodName(Thing thing)
    {
      return MethodName;
    }

    /// <summary>
    /// Returns the arguement of the get method.
    /// </summary>
    /// <param name="thing"> The Thing.</param>
    /// <returns>The method argument.</returns>
    public string GetMethodArgument(Thing thing)
    {
      // An empty string means the generated method takes no parameter.
      return string.Empty;
    }

    /// <summary>
    /// Gets the method return type.
    /// </summary>
    /// <param name="thing"> The Thing.</param>
    /// <returns>The method return type.</returns>
    public string GetMethodReturnType(Thing thing)
    {
      // Example: class Customer gives "List<Customer>", so the generated code must have
      // System.Collections.Generic in scope.
      return "List<" + ClassUtils.GetClassName(thing) + ">";
    }

    #region Render
    /// <summary>
    /// Render
    /// </summary>
    /// <param name="thing"> The Thing.</param>
    /// <param name="context">The render context.</param>
    public void Render(Thing thing, RenderContext context)
    {
    }

    #endregion Render

    #region Get StoredProcedure name
    /// <summary>
    /// Get StoredProcedure name.
    /// </summary>
    /// <param name="thing"> The Thing.</param>
    /// <param name="StoredProcedurePrefix">The prefix for the stored procedure.</param>
    /// <returns>The value for our get stored procedure.</returns>
    public static string GetStoredProcedure(Thing thing, string StoredProcedurePrefix)
    {
      // A plain "s" is appended for the plural, so class Customer with prefix "usp_" gives
      // "usp_GetAllCustomers", and class Address gives "usp_GetAllAddresss".
      return StoredProcedurePrefix + "GetAll" + ClassUtils.GetClassName(thing) + "s";
    }
    #endregion Get StoredProcedure name
  }
}
