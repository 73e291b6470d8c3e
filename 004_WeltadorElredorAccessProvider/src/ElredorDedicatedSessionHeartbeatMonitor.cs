/*
 * Keeps a server session alive by sending periodic heartbeat requests from a background thread,
 * through one shared instance created by the static constructor. Callers pass a connection to
 * Initialize and call SetServerTimeout to derive the heartbeat interval before SignalStart,
 * because the thread reads that interval when it starts. Marking a server call through
 * HeartbeatsLockedUntilServerCallCompletes counts as server contact and postpones heartbeats. The
 * heartbeat thread and server-call callers share LastServerUpdateTime under a lock, and too many
 * consecutive failed heartbeats make the monitor signal itself to stop.
 */
using System;
using System.Threading;
using Weltador.Elredor.Core;
using Weltador.Elredor.AccessProvider;

namespace Weltador.Elredor.AccessProvider
{
   internal sealed class ElredorDedicatedSessionHeartbeatMonitor
   {
      private const int DEFAULT_HEARTBEATS_BEFORE_TIMEOUT = 5;
      /// <summary>
      /// Read as milliseconds once divided into the client interval, so 600000 is ten minutes.
      /// </summary>
      private const Int64 DEFAULT_SERVER_TIMEOUT = 600000L;

      private ElredorConnection _fndcon;

      private bool _initialized;

      private Int64 _serverTimeout;
      private int _clientTimeout;
      private DateTime _lastServerUpdateTime;
      /// <summary>
      /// Any recorded server contact also clears the consecutive failure count.
      /// </summary>
      private DateTime LastServerUpdateTime
      {
         get { return _lastServerUpdateTime; }
         set
         {
            _lastServerUpdateTime = value;
            HeartbeatConsecutiveFailures = 0;
         }
      }

      private int _heartbeatsBeforeTimeout;
      private bool _heartbeatsLockedUntilServerCallCompletes = false;
      private int _heartbeatConsecutiveFailures;
      /// <summary>
      /// The limit check runs on every assignment: with the default of 5, the seventh consecutive
      /// failure exceeds 6 and signals the thread to stop.
      /// </summary>
      private int HeartbeatConsecutiveFailures
      {
         get { return _heartbeatConsecutiveFailures; }
         set
         {
            _heartbeatConsecutiveFailures = value;
            if (_heartbeatConsecutiveFailures > (_heartbeatsBeforeTimeout + 1))
            {
               ElredorTrace.WriteLine("Heartbeat", "Server was not updated since " + LastServerUpdateTime.ToLongTimeString());
               SignalStop();
            }
         }
      }
      /// <summary>
      /// Setting true records server contact, and ShouldPerformHeartBeat returns false while it
      /// stays true, so no heartbeat overlaps a server call.
      /// </summary>
      internal bool HeartbeatsLockedUntilServerCallCompletes
      {
         get { return _heartbeatsLockedUntilServerCallCompletes; }
         set
         {
            _heartbeatsLockedUntilServerCallCompletes = value;
            if (_heartbeatsLockedUntilServerCallCompletes)
               SetServerUpdated();
         }
      }

      private EventWaitHandle _wh;
      /// <summary>
      /// Evaluated once in the static constructor and requires both the setting and the server
      /// capability, so every Signal method does nothing when it is false.
      /// </summary>
      internal static bool HeartbeatsEnabled { get; private set; }

      private static ElredorDedicatedSessionHeartbeatMonitor instance;
      private ElredorDedicatedSessionHeartbeatMonitor()
      {
         _serverTimeout = DEFAULT_SERVER_TIMEOUT;
         // A missing or non-numeric setting falls back to 5 heartbeats per server timeout.
         if (int.TryParse(ElredorSettingsReader.GetValue("heartbeatsBeforeTimeout"), out _heartbeatsBeforeTimeout))
            ElredorTrace.WriteLine("Read [heartbeats before timeout] from configuration " + _heartbeatsBeforeTimeout);
         else
            _heartbeatsBeforeTimeout = DEFAULT_HEARTBEATS_BEFORE_TIMEOUT;
      }

      static ElredorDedicatedSessionHeartbeatMonitor()
      {
         instance = new ElredorDedicatedSessionHeartbeatMonitor();
         //Contact the server only when the capability enable haertbeats is 
         //server is capable as well capable to handle heartbeats
         HeartbeatsEnabled =
             (ElredorSettingsReader.GetBoolValue("EnableHeartbeats", false) &&
              ElredorServerClientCapabilities.IsCapable(ElredorServerClientCapabilities.Capabilities.EnableHeartbeats));
      }

      #region Signalling
      internal Boolean Initialized { get { return _initialized; } }
      internal void Initialize(ElredorConnection fndcon)
      {
         _fndcon = fndcon;
         _initialized = true;
      }
      private object _serverUpdateLock = new object();

      internal void SetServerTimeout(String serverTimeout)
      {
         // On a parse failure the field keeps its previous value, so the client interval is
         // derived from the default rather than from zero.
         Int64 parsedTimeout;
         if (Int64.TryParse(serverTimeout, out parsedTimeout))
         {
            _serverTimeout = parsedTimeout;
            ElredorTrace.WriteLine("Received Heartbeat ServerTimeout " + _serverTimeout);
         }
         // With the default 600000 ms and 5 heartbeats, the client interval is 120000 ms, a
         // heartbeat every two minutes.
         _clientTimeout = (int)(_serverTimeout / _heartbeatsBeforeTimeout);
      }

      private void SetServerUpdated()
      {
         if (HeartbeatsEnabled)
         {
            // Serializes timestamp updates with PerformHeartBeat on the heartbeat thread.
            lock (_serverUpdateLock)
            {
               LastServerUpdateTime = DateTime.Now;
               ElredorTrace.WriteLine("Heartbeat", "Server updated from database query at " + LastServerUpdateTime.ToLongTimeString());
            }
         }
      }

      private int DetermineTimeoutAdjustedSinceLastServerCall()
      {
         // Remaining wait is the interval minus time since last contact, clamped at zero: interval
         // 120000 ms and contact 30000 ms ago give a 90000 ms wait.
         TimeSpan diff = TimeSpan.FromMilliseconds((double)_clientTimeout) - (DateTime.Now - LastServerUpdateTime);
         if (diff.TotalMilliseconds < 0)
            return 0;
         return (int)diff.TotalMilliseconds;
      }

      private bool ShouldPerformHeartBeat()
      {
         if (HeartbeatsLockedUntilServerCallCompletes)
            return false;
         var proposedPeriod = DateTime.Now - LastServerUpdateTime;
         return (proposedPeriod >= TimeSpan.FromMilliseconds((double)_clientTimeout));
      }

      private void PerformHeartBeat()
      {
         if (_fndcon.MakeHeartbeatWebRequest())
         {
            lock (_serverUpdateLock)
            {
               LastServerUpdateTime = DateTime.Now;
            }
         }
         else
         {
            // Incrementing through the property runs the limit check, so repeated failures call
            // SignalStop from this thread and end its own loop at the next wait.
            HeartbeatConsecutiveFailures++;
         }
      }

      private void HeartbeatThreadProcedure()
      {
         int timeout = _clientTimeout;
         Boolean done = false;
         while (!done)
         {
            try
            {
               // True only when SignalStop sets the event; false means the wait timed out and a
               // heartbeat may be due.
               if (_wh.WaitOne(timeout, false))
                  done = true;
               else
               {
                  if (ShouldPerformHeartBeat())
                  {
                     PerformHeartBeat();
                     // After a heartbeat, successful or not, the next wait is the full interval.
                     timeout = _clientTimeout;
                  }
                  else
                     timeout = DetermineTimeoutAdjustedSinceLastServerCall();
               }
            }
            catch (Exception e)
            {
               // A disposed handle ends the loop; other exceptions are traced and the loop retries
               // with the same timeout.
               if (e is ObjectDisposedException)
                  done = true;
               else
                  ElredorTrace.WriteLine(e.ToString());
            }
         }
         // The thread owns closing the handle, so a later SignalStop on it throws
         // ObjectDisposedException, which is swallowed there.
         _wh.Close();
         ElredorTrace.WriteLine("Heartbeat", "Stopped heartbeat thread");
      }

      internal void SignalStart()
      {
         if (HeartbeatsEnabled)
         {
            // Each start creates a new event and replaces the previous reference.
            _wh = new AutoResetEvent(false);
            ElredorTrace.WriteLine("Heartbeat", "Starting heartbeat signal thread");
            Thread thread = new Thread(new ThreadStart(HeartbeatThreadProcedure));
            thread.Start();
         }
      }

      internal void SignalStop()
      {
         if (HeartbeatsEnabled)
         {
            try
            {
               if (_wh != null)
                  _wh.Set();
            }
            catch (ObjectDisposedException) { }
         }
      }
      #endregion

      internal static ElredorDedicatedSessionHeartbeatMonitor Instance { get { return instance; } }
   }
}
