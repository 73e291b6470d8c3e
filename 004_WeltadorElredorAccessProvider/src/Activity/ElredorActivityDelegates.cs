namespace Weltador.Elredor.AccessProvider.Activity
{
  /// <summary>
  /// Lets a handler change the condition of a deferred populate before it is sent.
  /// </summary>
  public delegate void ElredorDeferredPopulateConditionEventHandler(object sender, ElredorDeferredPopulateConditionEventArgs e);

  /// <summary>
  /// Called after each full chunk of a chunked Fill: set cancel to stop, and give the next chunk size.
  /// </summary>
  public delegate void ElredorQueryChunkNotifyDelegate(object tag, ref bool cancel, out int nextQueryChunkSize);
}
