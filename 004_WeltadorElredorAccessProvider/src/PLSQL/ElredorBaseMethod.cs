namespace Weltador.Elredor.AccessProvider.PLSQL
{
  /// <summary>
  /// The base method a ElredorPLSQLBaseMethodCommand calls: New__, Modify__ or Remove__.
  /// </summary>
  public enum ElredorBaseMethodType
  {
    New,
    Modify,
    Remove
  }

  /// <summary>
  /// The action argument of a base method: 'PREPARE', 'CHECK' or 'DO'.
  /// </summary>
  public enum ElredorBaseMethodAction
  {
    Prepare,
    Check,
    Do
  }
}
