using System;

namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// Indicates SQL Trace mode
	/// </summary>
	public class SQLTraceEventArgs : EventArgs
	{
		/// <summary>
		/// Indicates SQL Trace mode as started (true) or stopped (false)
		/// </summary>
		bool start;

		/// <summary>
		/// Only code in this assembly can raise the event, because the constructor is internal;
		/// subscribers can read Start but never build one.
		/// </summary>
		internal SQLTraceEventArgs( bool start )
		{
			this.start = start;
		}

		internal bool Start
		{
			get { return start; }
		}
	}
}
