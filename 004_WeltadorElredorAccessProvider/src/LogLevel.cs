namespace Weltador.Elredor.AccessProvider
{
  /// <summary>
  /// How much the server logs of one kind of trace (debug settings).
  /// </summary>
  public enum LogLevel
  {
    Off,
    Trace,
    Names,
    Values,
    Full
  }
}
