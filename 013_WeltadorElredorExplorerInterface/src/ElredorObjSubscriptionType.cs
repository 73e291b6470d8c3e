namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Subscription Type
  /// </summary>
  public enum ElredorObjSubscriptionType
  {
    /// <summary>
    /// Logical_Unit Subscription Type
    /// </summary>
    [System.ComponentModel.Description("LU")]
    Lu = 0,
    /// <summary>
    /// Object Subscription Type
    /// </summary>
    [System.ComponentModel.Description("OBJECT")]
    Object = 1
  }
}
