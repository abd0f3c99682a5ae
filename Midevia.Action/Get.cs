using System;
using Solvovo.Foundations.CodeGenerator;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Utilities.CSharp;

namespace Midevia.Action
{
  /// <summary>
  /// Get
  /// </summary>
  public class Get : IRenderableMethodDecorator
  {
    /// <summary>
    /// The same name is returned for every Thing; the argument of GetMethodName is never read.
    /// </summary>
    private readonly string MethodName = "Get";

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
      // The single argument is typed as the Thing's class, the same type the method returns.
      return ClassUtils.GetClassName(thing);
    }

    /// <summary>
    /// Gets the method return type.
    /// </summary>
    /// <param name="thing"> The Thing.</param>
    /// <returns>The method return type.</returns>
    public string GetMethodReturnType(Thing thing)
    {
      return ClassUtils.GetClassName(thing);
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

    #endregion

    #region Get StoredProcedure name
    /// <summary>
    /// Get StoredProcedure name.
    /// </summary>
    /// <param name="thing"> The Thing.</param>
    /// <param name="StoredProcedurePrefix">The prefix for the stored procedure.</param>
    /// <returns>The value for our get stored procedure.</returns>
    public static string GetStoredProcedure(Thing thing, string StoredProcedurePrefix)
    {
      // Example: prefix "usp_" and class Customer give "usp_GetCustomer". A null prefix is treated
      // as empty by string concatenation.
      return StoredProcedurePrefix + "Get" + ClassUtils.GetClassName(thing);
    }
    #endregion Get StoredProcedure name

  }
}
