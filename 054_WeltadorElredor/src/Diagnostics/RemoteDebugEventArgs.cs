/*
 * Event data carrying a start flag, a host and a port for remote debugging; only the internal
 * constructor sets them, and they are read-only afterwards.
 */
using System;

namespace Weltador.Elredor.Diagnostics
{
	#region RemoteDebugEventArgs
	public class RemoteDebugEventArgs : EventArgs
	{
		bool start;
		string host;
		string port;

		internal RemoteDebugEventArgs( bool start, string host, string port )
		{
			this.start = start;
			this.host = host;
			this.port = port;
		}

		internal bool Start
		{
			get { return start; }
		}

		internal string Host
		{
			get { return host; }
		}

		internal string Port
		{
			get { return port; }
		}
	}
	#endregion
}
