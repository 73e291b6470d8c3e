using System;
using System.Xml.Serialization;

namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// A named debug console mode: a trace mode together with the settings the console uses while
	/// the mode is selected. Stored in DebugConsoleControllerSettings through the XmlSerializer.
	/// </summary>
	[Serializable]
	public class DebugConsoleMode
	{
		private string displayName;
		private TraceMode traceMode;
		private DebugConsoleModeSettings settings;

		/// <summary>
		/// Needed by the XmlSerializer.
		/// </summary>
		public DebugConsoleMode()
		{
		}

		public DebugConsoleMode(string displayName, TraceMode traceMode, DebugConsoleModeSettings settings)
		{
			this.displayName = displayName;
			this.traceMode = traceMode;
			this.settings = settings;
		}

		/// <summary>
		/// Creates a user defined mode starting from the plain default settings.
		/// </summary>
		public static DebugConsoleMode CreateCustomMode(string displayName)
		{
			return new DebugConsoleMode(displayName, TraceMode.Custom, new DebugConsoleModeSettings());
		}

		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

		public TraceMode TraceMode
		{
			get { return traceMode; }
			set { traceMode = value; }
		}

		public DebugConsoleModeSettings Settings
		{
			get { return settings = settings ?? DefaultSettings(); }
			set { settings = value; }
		}

		/// <summary>
		/// The name shown in the mode combos; a preset mode whose settings differ from its defaults
		/// is marked with a trailing '*'.
		/// </summary>
		[XmlIgnore]
		public string DisplayNameWithEditState
		{
			get { return DebugConsoleModeSettings.DiffSettings(Settings, traceMode) ? displayName + " *" : displayName; }
		}

		/// <summary>
		/// The preset settings of this mode's trace mode (plain defaults for a custom mode).
		/// </summary>
		public DebugConsoleModeSettings DefaultSettings()
		{
			switch (traceMode)
			{
				case TraceMode.Framework:
					return DebugConsoleModeSettings.DefaultFrameworkSettings;
				case TraceMode.Application:
					return DebugConsoleModeSettings.DefaultApplicationSettings;
				default:
					return new DebugConsoleModeSettings();
			}
		}

		public override string ToString()
		{
			return DisplayNameWithEditState;
		}
	}
}
