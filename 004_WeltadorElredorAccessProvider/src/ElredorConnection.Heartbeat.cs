/*
 * Ties the connection to the single process-wide session heartbeat monitor: the first start
 * initializes the monitor with this connection, applies any server timeout and starts it, and the
 * lock flag pauses heartbeats during server calls.
 */
namespace Weltador.Elredor.AccessProvider
{
  public partial class ElredorConnection
  {
    partial void StartHeartbeat(string serverTimeout)
    {
      ElredorDedicatedSessionHeartbeatMonitor heartbeat = ElredorDedicatedSessionHeartbeatMonitor.Instance;
      // Only the first connection to start sets up the shared monitor; later calls leave it bound
      // to that first connection.
      if (!heartbeat.Initialized)
      {
        heartbeat.Initialize(this);
        if (serverTimeout != null)
          heartbeat.SetServerTimeout(serverTimeout);
        heartbeat.SignalStart();
      }
    }

    partial void LockHeartbeat(bool locked)
    {
      ElredorDedicatedSessionHeartbeatMonitor.Instance.HeartbeatsLockedUntilServerCallCompletes = locked;
    }
  }
}
