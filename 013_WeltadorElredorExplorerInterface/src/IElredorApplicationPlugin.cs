using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Explorer.Interfaces
{
  #region IElredorApplicationPlugin

  /// <summary>
  /// Abstract Factory.
  /// </summary>
  public interface IElredorApplicationPlugin
  {

      /// <summary>
      /// Initializes the Application plugin.
      /// </summary>
      /// <param name="context">Activity context.</param>
      /// <param name="application">Application.</param>
      void Initialize(ElredorActivityContext context, IElredorApplication application);

      /// <summary>
      /// Terminates the plugin.
      /// </summary>
      void Terminate();
  }
  #endregion
}
