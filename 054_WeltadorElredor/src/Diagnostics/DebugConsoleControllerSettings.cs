using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// Debug console settings
	/// </summary>
	[Serializable]
	[XmlRoot("DebugConsoleSettings", Namespace = "Weltador.Elredor.Diagnostics", IsNullable = false)]
	public class DebugConsoleControllerSettings
	{
		List<DebugConsoleMode> modes;
		bool alwaysOnTop;
		bool writeTraceLogFile;
		string traceLogFilePath;
		/// <summary>
		/// These initial values match the DefaultValue attributes, so the XML serializer leaves
		/// them out of the file when they are unchanged.
		/// </summary>
		int rowsInDisplay = 100;
		int rowsInBuffer = 500;

		/// <summary>
		/// Modes collections
		/// </summary>
		public List<DebugConsoleMode> Modes
		{
			get
			{
				// Null is replaced by a new list, so callers can add modes without a null check,
				// and a file with no Modes element still yields an empty list.
				modes = modes ?? new List<DebugConsoleMode>();
				return modes;
			}
			set { modes = value; }
		}

		/// <summary>
		///  Console is shown always on top or not.
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool AlwaysOnTop
		{
			get { return alwaysOnTop; }
			set { alwaysOnTop = value; }
		}

		/// <summary>
		/// Selected Debug Mode index
		/// </summary>
		[System.ComponentModel.DefaultValue(0)]
		public int SelectedDebugModeIndex { get; set; }

		/// <summary>
		/// Write Trace log file
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool WriteTraceLogFile
		{
			get
			{
				return this.writeTraceLogFile;
			}
			set
			{
				this.writeTraceLogFile = value;
			}
		}

		/// <summary>
		/// Trace log file path
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		public string TraceLogFilePath
		{
			get
			{
				return this.traceLogFilePath;
			}
			set
			{
				this.traceLogFilePath = value;
			}
		}

		/// <summary>
		/// Number of rows in debug console display list
		/// </summary>
		[System.ComponentModel.DefaultValue(100)]
		public int RowsInDisplay
		{
			get
			{
				return this.rowsInDisplay;
			}
			set
			{
				this.rowsInDisplay = value;
			}
		}

		/// <summary>
		/// Maximum rows in debug console buffer
		/// </summary>
		[System.ComponentModel.DefaultValue(500)]
		public int RowsInBuffer
		{
			get
			{
				return this.rowsInBuffer;
			}
			set
			{
				this.rowsInBuffer = value;
			}
		}
	}
}
