using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Diagnostics
{
    /// <summary>
    /// Debug console mode settings
    /// </summary>
    [Serializable]
    [XmlRoot("DebugConsoleSettings", Namespace = "Weltador.Elredor.Diagnostics", IsNullable = false)]
    public sealed class DebugConsoleModeSettings
	{
		#region Fields
		List<string> selectedListItems = new List<string>();
		bool serverCalls = true;
		bool rwcFrameworkMessages = true;
		bool apfFrameworkMessages = true;
		bool rwcFeatureMessages = true;
		bool apfFeatureMessages = true;
		bool pLSQLServerCalls = true;
		AppFormsClientCategories appFormsClientCategories;
		LogLevel callSequenceLogLevel;
		/// <summary>
		/// This value is Full, unlike the other log levels, which start at the enum default; it
		/// matches the DefaultValue attribute on DBAccessSequenceLogLevel.
		/// </summary>
		LogLevel dbAccessSequenceLogLevel = LogLevel.Full;
		LogLevel skeletonArgumentsLogLevel;
		LogLevel stubArgumentsLogLevel;
		LogLevel applicationCodeLogLevel;
		string columnsWidths = "";
		string plsqlDebugger = string.Empty;
		int listSplitterDistance = 700;
		SerializableDictionary<DetailTab, bool> detailPanels = new SerializableDictionary<DetailTab, bool>();
		bool serverTraceEnabled = false;

		#endregion

		/// <summary>
		/// Holds the debug console display columns
		/// </summary>
		public List<string> DisplayColumns
		{
			// There is no setter, so the list is persisted only through SelectedListItemValues as
			// one comma-joined string.
			get { return selectedListItems; }
		}

		/// <summary>
		/// Indicates which detail panels are shown
		/// </summary>
		public SerializableDictionary<DetailTab, bool> DetailPanels
		{
			get { return detailPanels; }
			set { detailPanels = value; }
		}

		/// <summary>
		/// Configures the controller's default settings
		/// </summary>
		public DebugConsoleModeSettings()
		{
			// Every new instance starts with these six columns and all nine detail panels on, and
			// the preset properties below build on that.
			selectedListItems.Add("menuItemLIStartTime");
			selectedListItems.Add("menuItemLICategory");
			selectedListItems.Add("menuItemLISubCategory");
			selectedListItems.Add("menuItemLIInfo");
			selectedListItems.Add("menuItemLIReqURL");
			selectedListItems.Add("menuItemLIDuration");

			// All nine tabs are added here, because DiffSettings and the presets index the
			// dictionary directly and would throw on a missing key.
			detailPanels.Add(DetailTab.Info, true);
			detailPanels.Add(DetailTab.BodyBufferRRNative, true);
			detailPanels.Add(DetailTab.BodyBufferRRString, true);
			detailPanels.Add(DetailTab.ClientCallStack, true);
			detailPanels.Add(DetailTab.Exception, true);
			detailPanels.Add(DetailTab.HeaderBufferRR, true);
			detailPanels.Add(DetailTab.PLSQLDetails, true);
			detailPanels.Add(DetailTab.RecordRR, true);
			detailPanels.Add(DetailTab.ServerTrace, true);
		}

		/// <summary>
		/// Gets or sets whether server calls should be logged or not.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		public bool ServerCalls
		{
			get
			{
				return serverCalls;
			}
			set
			{
				serverCalls = value;
			}
		}

		/// <summary>
		/// Gets or sets whether RWC framework messages should be logged or not.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		public bool RWCFrameworkMessages
		{
			get
			{
				return rwcFrameworkMessages;
			}
			set
			{
				rwcFrameworkMessages = value;
			}
		}

		/// <summary>
		/// Gets or sets whether APF framework messages should be logged or not.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		public bool APFFrameworkMessages
		{
			get
			{
				return apfFrameworkMessages;
			}
			set
			{
				apfFrameworkMessages = value;
			}
		}

		/// <summary>
		/// Gets or sets whether RWC feature messages should be logged or not.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		public bool RWCFeatureMessages
		{
			get
			{
				return rwcFeatureMessages;
			}
			set
			{
				rwcFeatureMessages = value;
			}
		}

		/// <summary>
		/// Gets or sets whether APF feature messages should be logged or not.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		public bool APFFeatureMessages
		{
			get
			{
				return apfFeatureMessages;
			}
			set
			{
				apfFeatureMessages = value;
			}
		}

		/// <summary>
		/// Gets or sets whether server trace is enabled or not.
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool ServerTraceEnabled
		{
			get
			{
				return serverTraceEnabled;
			}
			set
			{
				serverTraceEnabled = value;
			}
		}

		/// <summary>
		/// Gets or sets call sequence log level.
		/// </summary>
		[System.ComponentModel.DefaultValue( LogLevel.Off )]
		public LogLevel CallSequenceLogLevel
		{
			get
			{
				return callSequenceLogLevel;
			}
			set
			{
				callSequenceLogLevel = value;
			}
		}

		/// <summary>
		/// Gets or sets database access sequence log level.
		/// </summary>
		[System.ComponentModel.DefaultValue( LogLevel.Full )]
		public LogLevel DBAccessSequenceLogLevel
		{
			get
			{
				return dbAccessSequenceLogLevel;
			}
			set
			{
				dbAccessSequenceLogLevel = value;
			}
		}

		/// <summary>
		/// Gets or sets skeleton argument list log level.
		/// </summary>
		[System.ComponentModel.DefaultValue( LogLevel.Off )]
		public LogLevel SkeletonArgumentsLogLevel
		{
			get
			{
				return skeletonArgumentsLogLevel;
			}
			set
			{
				skeletonArgumentsLogLevel = value;
			}
		}

		/// <summary>
		/// Gets or sets stub argument list log level.
		/// </summary>
		[System.ComponentModel.DefaultValue( LogLevel.Off )]
		public LogLevel StubArgumentsLogLevel
		{
			get
			{
				return stubArgumentsLogLevel;
			}
			set
			{
				stubArgumentsLogLevel = value;
			}
		}

		/// <summary>
		/// Gets or sets application code log level.
		/// </summary>
		[System.ComponentModel.DefaultValue( LogLevel.Off )]
		public LogLevel ApplicationCodeLogLevel
		{
			get
			{
				return applicationCodeLogLevel;
			}
			set
			{
				applicationCodeLogLevel = value;
			}
		}

		/// <summary>
		/// Gets or sets whether PL/SQL calls should be logged or not.
		/// </summary>
		[System.ComponentModel.DefaultValue ( true )]
		public bool PLSQLServerCalls
		{
			get
			{
				return pLSQLServerCalls;
			}
			set
			{
				pLSQLServerCalls = value;
			}
		}

		/// <summary>
		/// Gets or sets which client stack to be shown in call trace.
		/// </summary>
		[System.ComponentModel.DefaultValue (AppFormsClientCategories.None)]
		public AppFormsClientCategories AppFormsClientCategories
		{
			get
			{
				return appFormsClientCategories;
			}
			set
			{
				appFormsClientCategories = value;
			}
		}

		/// <summary>
		/// Represents the widths of the list columns.
		/// </summary>
		public string ColumnsWidths
		{
			get
			{
				return columnsWidths;
			}
			set
			{
				columnsWidths = value;
			}
		}

		/// <summary>
		/// Represents PLSql debugger executable.
		/// </summary>
		public string PlsqlDebugger
		{
			get
			{
				return plsqlDebugger;
			}
			set
			{
				plsqlDebugger = value;
			}
		}

		/// <summary>
		/// The distance from the left edge of the splitcontainer to the splitter in pixels.
		/// </summary>
		[System.ComponentModel.DefaultValue(700)]
		public int ListSplitterDistance
		{
			get
			{
				return listSplitterDistance;
			}
			set
			{
				listSplitterDistance = value;
			}
		}

		/// <summary>
		/// Represents selected list items.
		/// </summary>
		/// <remarks>For list items to be persisted to the configurations.</remarks>
		public string SelectedListItemValues
		{
			get
			{
				return MarshalSelectedListItems( DisplayColumns.ToArray() );
			}
			set
			{
				// The defaults from the constructor are cleared first, so the stored list replaces
				// them instead of being appended to them.
				DisplayColumns.Clear();
				DisplayColumns.AddRange( UnmarshalSelectedListItems( value ) );
			}
		}

		/// <summary>
		/// A function that converts an array of selected list items to
		/// a single string to be saved
		/// </summary>
		private string MarshalSelectedListItems( string[] listItems )
		{
			string properties = "";

			for ( int i = 0; i < listItems.Length; i++ )
			{
				properties += listItems[ i ] + ",";
			}
			
			// Remove the last comma
			if ( properties.Length > 0 )
			{
				// This trims only the final separator. For example ["a","b"] gives "a,b", and an
				// empty array gives "".
				properties = properties.Substring( 0, properties.LastIndexOf( "," ) );
			}

			return properties;
		}

		// A function that splits a single string into an arrays
		// of valid list items
		private string[] UnmarshalSelectedListItems( string listItems )
		{
			// Items that contain commas would be split apart, and an empty string gives one empty
			// item instead of an empty list.
			return listItems.Split( ',' );
		}

		/// <summary>
		/// Modify the setting form a category
		/// </summary>
		public void SetFlag( AppFormsClientCategories category, bool value )
		{
            // This sets or clears only the given bits, leaving the other categories as they are.
            this.AppFormsClientCategories = (AppFormsClientCategories)ElredorFlagUtil.SetFlag( (int)appFormsClientCategories, (int)category, value );
		}

		/// <summary>
		/// Check if a category is enabled or not
		/// </summary>
		public bool CheckFlag( AppFormsClientCategories category )
		{
            return ElredorFlagUtil.ReadBoolFlag( (int)appFormsClientCategories, (int)category );
		}

		/// <summary>
		/// Get the default framework settings
		/// </summary>
		public static DebugConsoleModeSettings DefaultFrameworkSettings
		{
			get
			{
				// Each get builds a new instance, so callers can change the result without
				// affecting later defaults.
				DebugConsoleModeSettings message = new DebugConsoleModeSettings();

				// Client Call Stack
				message.SetFlag( AppFormsClientCategories.OtherFramework, true );
				message.SetFlag( AppFormsClientCategories.Security, true );
				message.SetFlag( AppFormsClientCategories.DatabaseCalls, true );
				message.SetFlag( AppFormsClientCategories.User, true );

				// Trace Modes
				message.ApplicationCodeLogLevel = LogLevel.Off;
				message.StubArgumentsLogLevel = LogLevel.Off;
				message.DBAccessSequenceLogLevel = LogLevel.Off;
				message.CallSequenceLogLevel = LogLevel.Off;
				message.SkeletonArgumentsLogLevel = LogLevel.Off;

				// Source Filters
				message.ServerCalls = true;
				message.PLSQLServerCalls = true;
				message.RWCFrameworkMessages = true;
				message.APFFrameworkMessages = true;
				message.RWCFeatureMessages = true;
				message.APFFeatureMessages = true;
				// The Framework preset turns on every source filter and detail panel, leaves all
				// log levels Off, and enables server trace.
				message.ServerTraceEnabled = true;

				// DebugConsoleDetailPanels
				message.DetailPanels[DetailTab.Info] = true;
				message.DetailPanels[DetailTab.BodyBufferRRString] = true;
				message.DetailPanels[DetailTab.BodyBufferRRNative] = true;
				message.DetailPanels[DetailTab.ClientCallStack] = true;
				message.DetailPanels[DetailTab.Exception] = true;
				message.DetailPanels[DetailTab.HeaderBufferRR] = true;
				message.DetailPanels[DetailTab.PLSQLDetails] = true;
				message.DetailPanels[DetailTab.RecordRR] = true;
				message.DetailPanels[DetailTab.ServerTrace] = true;

				return message;
			}
		}

        /// <summary>
        /// Get the default application settings
        /// </summary>
        public static DebugConsoleModeSettings DefaultApplicationSettings
	    {
            get
            {
                DebugConsoleModeSettings message = new DebugConsoleModeSettings();
            
                // Client Call Stack
                message.SetFlag( AppFormsClientCategories.OtherFramework, true );
                message.SetFlag( AppFormsClientCategories.Security, true );
                message.SetFlag( AppFormsClientCategories.DatabaseCalls, true );
                message.SetFlag( AppFormsClientCategories.User, true );

                // Trace Modes
                message.ApplicationCodeLogLevel = LogLevel.Off;
                // The Application preset logs values for call sequence, stub and skeleton
                // arguments, but not for application code or database access.
                message.CallSequenceLogLevel = LogLevel.Values;
                message.StubArgumentsLogLevel = LogLevel.Values;
                message.SkeletonArgumentsLogLevel = LogLevel.Values;
                message.DBAccessSequenceLogLevel = LogLevel.Off;

                // Source Filters
                message.ServerCalls = false;
                message.PLSQLServerCalls = true;
                message.RWCFrameworkMessages = false;
                message.APFFrameworkMessages = false;
                message.RWCFeatureMessages = false;
                message.APFFeatureMessages = true;
                message.ServerTraceEnabled = true;

                // DebugConsoleDetailPanels
                message.DetailPanels[DetailTab.Info] = true;
                message.DetailPanels[DetailTab.BodyBufferRRString] = false;
                message.DetailPanels[DetailTab.BodyBufferRRNative] = false;
                message.DetailPanels[DetailTab.ClientCallStack] = false;
                message.DetailPanels[DetailTab.Exception] = true;
                message.DetailPanels[DetailTab.HeaderBufferRR] = false;
                message.DetailPanels[DetailTab.PLSQLDetails] = true;
                message.DetailPanels[DetailTab.RecordRR] = false;
                message.DetailPanels[DetailTab.ServerTrace] = true;
            
                return message;
			}
		}

		/// <summary>
		/// Compares DebugConsoleModeSettings of the different TraceModes whether they are equal or not
		/// </summary>
		/// <param name="settings">The settings to compare.</param>
		/// <param name="mode">The trace mode whose default settings are compared against.</param>
		/// <returns>False if the settings equal the mode's defaults or the mode is unknown; otherwise, true.</returns>
		public static bool DiffSettings( DebugConsoleModeSettings settings, TraceMode mode )
		{
			DebugConsoleModeSettings newsettings;
			bool answer = true;
		switch ( mode )
			{
				case ( TraceMode.Framework ):
					newsettings = DebugConsoleModeSettings.DefaultFrameworkSettings;
					break;
				case ( TraceMode.Application ):
					newsettings = DebugConsoleModeSettings.DefaultApplicationSettings;
					break;
				default:
					// Modes other than Framework and Application count as unchanged, because they
					// have no preset to compare against.
					return false;
			}


			// Display columns, column widths, splitter distance, the debugger path, client
			// call-stack flags and the BodyBufferRRNative panel are not compared, so changes to
			// them alone still report no difference.
			if ( settings.ApplicationCodeLogLevel == newsettings.ApplicationCodeLogLevel &&
				settings.StubArgumentsLogLevel == newsettings.StubArgumentsLogLevel &&
				settings.DBAccessSequenceLogLevel == newsettings.DBAccessSequenceLogLevel &&
				settings.CallSequenceLogLevel == newsettings.CallSequenceLogLevel &&
				settings.SkeletonArgumentsLogLevel == newsettings.SkeletonArgumentsLogLevel &&
				settings.ServerCalls == newsettings.ServerCalls &&
				settings.PLSQLServerCalls == newsettings.PLSQLServerCalls &&
				settings.RWCFrameworkMessages == newsettings.RWCFrameworkMessages &&
				settings.APFFrameworkMessages == newsettings.APFFrameworkMessages &&
				settings.RWCFeatureMessages == newsettings.RWCFeatureMessages &&
				settings.APFFeatureMessages == newsettings.APFFeatureMessages &&
				settings.ServerTraceEnabled == newsettings.ServerTraceEnabled &&
				settings.DetailPanels[DetailTab.Info] == newsettings.DetailPanels[DetailTab.Info] &&
				settings.DetailPanels[DetailTab.BodyBufferRRString] == newsettings.DetailPanels[DetailTab.BodyBufferRRString] &&
				settings.DetailPanels[DetailTab.ClientCallStack] == newsettings.DetailPanels[DetailTab.ClientCallStack] &&
				settings.DetailPanels[DetailTab.Exception] == newsettings.DetailPanels[DetailTab.Exception] &&
				settings.DetailPanels[DetailTab.HeaderBufferRR] == newsettings.DetailPanels[DetailTab.HeaderBufferRR] &&
				settings.DetailPanels[DetailTab.PLSQLDetails] == newsettings.DetailPanels[DetailTab.PLSQLDetails] &&
				settings.DetailPanels[DetailTab.RecordRR] == newsettings.DetailPanels[DetailTab.RecordRR] &&
				settings.DetailPanels[DetailTab.ServerTrace] == newsettings.DetailPanels[DetailTab.ServerTrace] )
			{
				// True means the settings differ from the mode's preset.
				answer = false;
			}
				
			return answer;
		}

		/// <summary>
		/// The Translation preset turns everything off except the log levels, which are all set to
		/// Names. It is not used by DiffSettings or by the base modes.
		/// </summary>
		public static DebugConsoleModeSettings DefaultTranslationSettings
		{
			get
			{
				DebugConsoleModeSettings message = new DebugConsoleModeSettings();

				// Client Call Stack
				message.SetFlag( AppFormsClientCategories.OtherFramework, false );
				message.SetFlag( AppFormsClientCategories.Security, false );
				message.SetFlag( AppFormsClientCategories.DatabaseCalls, false );
				message.SetFlag( AppFormsClientCategories.User, false );

				// Trace Modes
				message.ApplicationCodeLogLevel = LogLevel.Names;
				message.StubArgumentsLogLevel = LogLevel.Names;
				message.DBAccessSequenceLogLevel = LogLevel.Names;
				message.CallSequenceLogLevel = LogLevel.Names;
				message.SkeletonArgumentsLogLevel = LogLevel.Names;

				// Source Filters
				message.ServerCalls = false;
				message.PLSQLServerCalls = false;
				message.RWCFrameworkMessages = false;
				message.APFFrameworkMessages = false;
				message.RWCFeatureMessages = false;
				message.APFFeatureMessages = false;
				message.ServerTraceEnabled = false;

				// DebugConsoleDetailPanels
				message.DetailPanels[DetailTab.Info] = false;
				message.DetailPanels[DetailTab.BodyBufferRRString] = false;
				message.DetailPanels[DetailTab.BodyBufferRRNative] = false;
				message.DetailPanels[DetailTab.ClientCallStack] = false;
				message.DetailPanels[DetailTab.Exception] = false;
				message.DetailPanels[DetailTab.HeaderBufferRR] = false;
				message.DetailPanels[DetailTab.PLSQLDetails] = false;
				message.DetailPanels[DetailTab.RecordRR] = false;
				message.DetailPanels[DetailTab.ServerTrace] = false;

				return message;
			}
		}
	}
}
