namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Where a device exists.
  /// </summary>
  public enum DeviceExistence
  {
    /// <summary>
    /// Gives the profile a device comes from; None means it is in no profile.
    /// </summary>
    ClientProfile = 0,
    BaseProfile = 1,
    JoinedProfile = 2,
    None = 3
  }
}
