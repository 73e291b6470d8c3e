namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// The view type attribute for the <see cref="ElredorFormGuiUsage"/> definition in
  /// the ElredorAppClient application definition.
  /// </summary>
  public enum ElredorPageViewType
  {
    /// <summary>
    /// The view is a single record based view.
    /// </summary>
    Single = 0,

    /// <summary>
    /// The view is a record list based view.
    /// </summary>
    List = 1,

    /// <summary>
    /// The view is a multi type view.
    /// </summary>
    MultiType = 2,
    
    /// <summary>
    /// The view is a single multi type view.
    /// </summary>
    MultiTypeSingle = 3,

    /// <summary>
    /// The view is list mmulti type view.
    /// </summary>
    MultiTypeList = 4,

    /// <summary>
    /// The View is navigation page
    /// </summary>
    NavigationPage = 5,

    /// <summary>
    /// The view is dialog
    /// </summary>
    Dialog=6,

    /// <summary>
    /// The view is free layout
    /// </summary>
    Other = 7
  }
}
