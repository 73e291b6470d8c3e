namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Types of security requirement.
  /// </summary>
  public enum ElredorSecurityRequirementType
  {
    /// <summary>
    /// Tells a view requirement apart from an activity requirement.
    /// </summary>
    View = 0,
    Activity = 1
  }
}
