namespace Weltador.Elredor
{
    /// <summary>
    /// Handles the trace events of ElredorTrace.
    /// </summary>
    public delegate void ElredorTraceEventHandler(object sender, ElredorTraceEventArgs e);

    /// <summary>
    /// Handles the http trace events of ElredorTrace.
    /// </summary>
    public delegate void ElredorHttpTraceEventHandler(object sender, ElredorHttpTraceEventArgs e);
}
