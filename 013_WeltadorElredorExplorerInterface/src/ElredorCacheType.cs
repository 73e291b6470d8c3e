namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Types of caching.
  /// </summary>
  public enum ElredorCacheType
  {
    /// <summary>
    /// None disables caching; Session lasts for the session and Persistent is kept longer.
    /// </summary>
    None = 0,
    Session = 1,
    Persistent = 2
  }
}
