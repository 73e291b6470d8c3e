namespace Weltador.Elredor.Explorer.Interfaces
{
  #region ElredorHelpType
  /// <summary>
  /// Type values for the HELP element in the FNDAPPCLIENT application definition.
  /// </summary>
  public enum ElredorHelpType
  {
    /// <summary>
    /// The Concept index. This index is application dependent.
    /// </summary>
    Concepts = 0,

    /// <summary>
    /// The Applications index. This index is application dependent.
    /// </summary>
    Applications = 1,

    /// <summary>
    /// A site reference to the public product web site.
    /// </summary>
    WELTADORPublicWebSite = 2,

    /// <summary>
    /// A site reference to store customer service contract and ordering help.
    /// </summary>
    WELTADORCustomerSupportWebSite = 3,

    /// <summary>
    /// A site reference to web site containing tips and tricks
    /// </summary>
    WELTADORTipsAndTricksWebSite = 4,

    /// <summary>
    /// A site reference to the users' forum web site.
    /// </summary>
    WELTADORCommunity = 5,

    /// <summary>
    /// A page specific reference.
    /// </summary>
    Page = 6
  }
  #endregion

  #region ElredorHelpParameterType
  /// <summary>
  /// Parameter types for the SET element in the FNDAPPCLIENT application definition.
  /// </summary>
  public enum ElredorHelpParameterType
  {
    /// <summary>
    /// The context type help parameter
    /// </summary>
    Context = 0,

    /// <summary>
    /// The navigation target id help parameter
    /// </summary>
    NavigationTarget = 1
  }
  #endregion

  #region ElredorHelpNavigationTargetType
  /// <summary>
  /// Target type for the HELP element in the FNDAPPCLIENT application definition.
  /// </summary>
  public enum ElredorHelpNavigationTargetType
  {
    /// <summary>
    /// Internal Target.
    /// </summary>
    Internal = 0,

    /// <summary>
    /// External Target.
    /// </summary>
    External = 1
  }
  #endregion
}
