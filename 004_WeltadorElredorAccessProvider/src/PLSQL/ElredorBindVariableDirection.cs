namespace Weltador.Elredor.AccessProvider.PLSQL
{
  /// <summary>
  /// Whether the block reads a bind variable, sets it, or both (sent as IN, OUT, IN_OUT).
  /// Callers name the same directions in several spellings, kept here as aliases.
  /// </summary>
  public enum ElredorBindVariableDirection
  {
    In,
    Out,
    InOut,
    Input = In,
    Output = Out,
    InputOutput = InOut,
    IN = In,
    OUT = Out
  }
}
