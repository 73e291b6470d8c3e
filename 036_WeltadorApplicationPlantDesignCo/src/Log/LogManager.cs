using System;
using System.Collections;

namespace Weltador.Application.PlantDesign.CommonControls.Log
{
	/// <summary>
	/// Handler for a log entry written through the LogManager.
	/// </summary>
	public delegate void LogWrittenHandler(object sender, Log log);

	/// <summary>
	/// The one log of the program: drivers, plug-ins and views write their entries here and the
	/// log controls show them.
	/// </summary>
	public class LogManager
	{
		private static LogManager instance;
		private ArrayList logs = new ArrayList();
		private bool logWritingEnable = true;

		/// <summary>
		/// Raised for every entry written while log writing is enabled.
		/// </summary>
		public event LogWrittenHandler LogWritten;

		private LogManager()
		{
		}

		public static LogManager Instance()
		{
			if (instance == null)
				instance = new LogManager();
			return instance;
		}

		/// <summary>
		/// While false, entries are dropped.
		/// </summary>
		public bool LogWritingEnable
		{
			get { return logWritingEnable; }
			set { logWritingEnable = value; }
		}

		/// <summary>
		/// The entries written so far, oldest first.
		/// </summary>
		public Log[] Logs
		{
			get { lock (logs) { return (Log[])logs.ToArray(typeof(Log)); } }
		}

		public void LogError(LogFlow flow, LogType type, Exception exception)
		{
			Write(flow, type, LogLevel.Error, exception.Message, exception.ToString());
		}

		public void LogError(LogFlow flow, LogType type, string message, Exception exception)
		{
			Write(flow, type, LogLevel.Error, message, exception == null ? "" : exception.Message);
		}

		public void LogError(LogFlow flow, LogType type, string message, string longMessage)
		{
			Write(flow, type, LogLevel.Error, message, longMessage);
		}

		public void LogError(LogFlow flow, LogType type, string message)
		{
			Write(flow, type, LogLevel.Error, message, "");
		}

		public void LogWarning(LogFlow flow, LogType type, string message, string longMessage)
		{
			Write(flow, type, LogLevel.Warning, message, longMessage);
		}

		public void LogWarning(LogFlow flow, LogType type, string message)
		{
			Write(flow, type, LogLevel.Warning, message, "");
		}

		public void LogInformation(LogFlow flow, LogType type, string message)
		{
			Write(flow, type, LogLevel.Information, message, "");
		}

		public void LogInformation(string message)
		{
			Write(LogFlow.General, LogType.Info, LogLevel.Information, message, "");
		}

		private void Write(LogFlow flow, LogType type, LogLevel level, string message, string longMessage)
		{
			if (!logWritingEnable)
				return;
			Log log = new Log(flow, type, level, message, longMessage, Guid.NewGuid().ToString());
			lock (logs) { logs.Add(log); }
			if (LogWritten != null)
				LogWritten(this, log);
		}

		/// <summary>
		/// Forgets the entries written so far.
		/// </summary>
		public void Clear()
		{
			lock (logs) { logs.Clear(); }
		}
	}
}
