namespace Weltador.Elredor.Explorer.Interfaces
{
  #region ElredorClientPageTechnology
  /// <summary>
  /// The technology that an <see cref="ElredorPageClientInformation"/> supports.
  /// </summary>
  public enum ElredorClientPageTechnology
  {
    /// <summary>
    /// Traditional windows forms controls.
    /// </summary>
    NativeWinForms = 0,
    /// <summary>
    /// ApplicationForms controls.
    /// </summary>
    ApplicationForms = 1,
    /// <summary>
    /// A derived type of ApplicationForms controls.
    /// </summary>
    CustomDefinedApplicationForms = 2,
    /// <summary>
    /// Generated user interface.
    /// </summary>
    WeltadorWebClientPage = 3,
     /// <summary>
    /// Traditional Windows presentation foundation controls.
    /// </summary>
    NativeWPF = 4
  }
  #endregion

  #region ElredorFormLevelType

  /// <summary>
  /// The level of a form.
  /// </summary>
  public enum ElredorFormLevelType
  {
     /// <summary>
     /// The top level form that a user is working with.
     /// </summary>
     TopLevelForm = 0,
     /// <summary>
     /// A sub form (tab).
     /// </summary>
     SubForm = 1
  }

  #endregion
}
