using Weltador.Elredor.Core;
using Weltador.Elredor.AccessProvider;

namespace Weltador.Elredor.Explorer.Interfaces
{
  #region Interface IElredorApplicationDeployment

  ///<summary>
  /// Holds everything about application deployment
  ///</summary>
  public interface IElredorApplicationDeployment
  {
    ///<summary>
    /// Holds enable/disable updates
    ///</summary>
    bool EnableUpdates { get; set; }

    ///<summary>
    /// The updates interval.
    ///</summary>
    int UpdateInterval { get; set; }
  }
  #endregion

  #region Interface IElredorApplicationDeploymentService

  ///<summary>
  /// Service for downloading and updating deployed files
  ///</summary>
  public interface IElredorApplicationDeploymentService
  {
    ///<summary>
    /// Downloads the optional files of an assembly on demand.
    ///</summary>
    /// <param name="assemblyName">The assembly name.</param>
    /// <param name="blockDialog">True to block with a dialog while downloading.</param>
    void OnDemandDownloadOptionalFiles(string assemblyName, bool blockDialog = false);

    ///<summary>
    /// Checks for and updates the framework files.
    ///</summary>
    bool CheckAndUpdateFrameworkFiles();
  }
  #endregion
}
