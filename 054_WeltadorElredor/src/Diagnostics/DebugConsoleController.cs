using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Elredor.Core;
using Weltador.Elredor.AccessProvider;
using System.IO;
using System.Xml.Serialization;

namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// Debug console stuff
	/// </summary>
	internal class DebugConsoleController
	{
		private const string SETTINGS_FILE = "DCCSettings.txt";
        private readonly ElredorDebugMonitor view;
		private readonly ElredorDebugSettings debugSettings;
        private int lastDebugModeIndex;

        private DebugConsoleControllerSettings settings;

		/// <summary>
		/// Gets or sets last selected debug mode index.
		/// </summary>
		public int LastDebugModeIndex
		{
			get { return lastDebugModeIndex; }
			set { lastDebugModeIndex = value; }
		}

		/// <summary>
		/// Debug settings
		/// </summary>
		public ElredorDebugSettings DebugSettings
		{
			get { return debugSettings; }
		}

		/// <summary>
		/// Get or sets the <see cref="DebugConsoleControllerSettings"/> object that holds the settings for the debug console
		/// </summary>
		public DebugConsoleControllerSettings Settings
		{
			get { return settings; }
			set { settings = value; }
		}

		/// <summary>
		/// Gets the <see cref="List{T}"/> objects that holds the debug console modes
		/// </summary>
		public List<DebugConsoleMode> Modes
		{
            get { return settings.Modes; }
        }

		/// <summary>
		/// Construct a debug console controler
		/// </summary>
		/// <param name="settings">Debug Settings</param>
		/// <param name="mainWindow">Reference to the view form</param>
		public DebugConsoleController( ElredorDebugSettings settings, ElredorDebugMonitor mainWindow )
		{
			view = mainWindow;
			debugSettings = settings;

			// Loading runs in the constructor, so Settings and Modes are never null after
			// construction, even when the file is missing or unreadable.
			LoadConfigurations();
		}

		/// <summary>
		/// Populates the configuration list with base data
		/// </summary>
		private void PopulateWithBaseData()
		{
			settings.Modes.Add( new DebugConsoleMode("Application", TraceMode.Application, DebugConsoleModeSettings.DefaultApplicationSettings ) );
			settings.Modes.Add( new DebugConsoleMode("Framework", TraceMode.Framework, DebugConsoleModeSettings.DefaultFrameworkSettings ) );
		}

		/// <summary>
		/// Update Settings
		/// </summary>
		public void UpdateSettings()
		{
			// This assumes the view has a selected mode; a null mode would throw on the first
			// property access.
			DebugConsoleMode mode = view.SelectedDebugMode;
			debugSettings.ServerTraceEnabled = mode.Settings.ServerTraceEnabled;
			debugSettings.CallSequenceLogLevel = mode.Settings.CallSequenceLogLevel;
			debugSettings.DBAccessSequenceLogLevel = mode.Settings.DBAccessSequenceLogLevel;
			debugSettings.SkeletonArgumentsLogLevel = mode.Settings.SkeletonArgumentsLogLevel;
			debugSettings.StubArgumentsLogLevel = mode.Settings.StubArgumentsLogLevel;
			debugSettings.ApplicationCodeLogLevel = mode.Settings.ApplicationCodeLogLevel;
            // IndexOf gives -1 if the selected mode is no longer in the list, and that -1 is later
            // saved as SelectedDebugModeIndex.
            LastDebugModeIndex = Modes.IndexOf( mode );
            // Update the Debug Detail management panel.
            view.DetailTabPanel.UpdateMode(mode);
        }
		
		/// <summary>
		/// Shows the dialog where the user can setup several modes.
		/// </summary>
		/// <param name="parent">The owner of the dialog.</param>
		public void ShowConfigureModesDialog( Form parent )
		{
            frmOptions dialog = new frmOptions(view.SelectedDebugMode, settings.Modes);
            dialog.ShowDialog(parent);
            // This runs whatever the dialog result, so edits made in the modes dialog take effect
            // even when it is cancelled.
            UpdateSettings();
		}


		/// <summary>
		/// Shows the dialog where the user can configure general options.
		/// </summary>
		/// <param name="parent">The owner of the dialog.</param>
		public void ShowOptionsDialog( Form parent )
		{
			GeneralOptionsDialog dialog = new GeneralOptionsDialog();
			dialog.RowsInDisplay = this.settings.RowsInDisplay;
			dialog.RowsInBuffer = this.settings.RowsInBuffer;
			dialog.WriteTraceLogFile = this.settings.WriteTraceLogFile;
			dialog.TraceLogFilePath = this.settings.TraceLogFilePath;

            DialogResult result = dialog.ShowDialog(parent);

			// The settings are copied back only on OK; a cancelled dialog leaves both the stored
			// settings and the debug settings unchanged.
			if ( result == DialogResult.OK)
			{
				this.settings.RowsInDisplay = dialog.RowsInDisplay;
				this.settings.RowsInBuffer = dialog.RowsInBuffer;
				this.settings.WriteTraceLogFile = dialog.WriteTraceLogFile;
				this.settings.TraceLogFilePath = dialog.TraceLogFilePath;

				// Update Debug Settings
				debugSettings.WriteTraceLogFile = settings.WriteTraceLogFile;
				debugSettings.TraceLogFilePath = settings.TraceLogFilePath;
			}
		}

		/// <summary>
		/// Saves debug console configurations to disk
		/// </summary>
		public void StoreSettings()
		{
			SaveConfigurations();
		}

		/// <summary>
		/// Stores debug console configurations to a file
		/// </summary>
		private void SaveConfigurations()
		{
			// The last selected index is copied in just before serializing, so the saved file
			// records the mode that was active.
			Settings.SelectedDebugModeIndex = LastDebugModeIndex;

			try
			{
				ElredorStorage.Serialize( typeof( DebugConsoleControllerSettings ), settings, SETTINGS_FILE );
			}
			catch( ArgumentNullException exception )
			{
				ElredorTrace.WriteLine( "Error while reading DCCSettings.txt: " + exception.Message );
			}
			catch( FormatException exception )
			{
				ElredorTrace.WriteLine( "Error while reading DCCSettings.txt: " + exception.Message );
			}
		}

		/// <summary>
		/// Loads debug console mode-configurations from a file
		/// </summary>
		private void LoadConfigurations()
		{
			try
			{
				settings = ElredorStorage.Deserialize( typeof( DebugConsoleControllerSettings ), SETTINGS_FILE ) as DebugConsoleControllerSettings;

				// An "as" cast yields null for a missing or wrongly typed result, and the finally
				// block then supplies defaults.
				if ( settings != null )
				{
					// Update Debug Settings					
					debugSettings.WriteTraceLogFile = settings.WriteTraceLogFile;
					debugSettings.TraceLogFilePath = settings.TraceLogFilePath;
				}
			}
			catch( ArgumentNullException exception )
			{
				ElredorTrace.WriteLine( "Error while reading DCCSettings.txt: " + exception.Message );
			}
			catch( FormatException exception )
			{
				ElredorTrace.WriteLine( "Error while reading DCCSettings.txt: " + exception.Message );
			}
			finally
			{
				// Try to make some default
				if (settings == null)
				{
					settings = new DebugConsoleControllerSettings();
					// PopulateWithBaseData needs settings to be assigned first, because it adds to
					// settings.Modes.
					PopulateWithBaseData();
				}
			}
		}

        /// <summary>
        /// Saves the current settings to the specified XML file.
        /// </summary>
        /// <param name="fileName">The full path to the file.</param>
        /// <returns>True on success; otherwise, false.</returns>
        public bool SaveToFile( string fileName )
        {
            // FileMode.Create truncates an existing file before serialization starts, so a failed
            // write can leave the file empty or partly written.
            using( Stream stream = new FileStream( fileName, FileMode.Create ) )
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer( typeof( DebugConsoleControllerSettings ) );
                    serializer.Serialize( stream, this.settings );

                    return true;
                }
                catch( ArgumentNullException exception )
                {
                    ElredorTrace.WriteLine( "Error while reading " + fileName + ": " + exception.Message );
                }
                catch( FormatException exception )
				{
					ElredorTrace.WriteLine( "Error while reading " + fileName + ": " + exception.Message );
                }
            }

            return false;
        }

        /// <summary>
        /// Loads the current settings from the specified XML file.
        /// </summary>
        /// <param name="fileName">The full path to the file.</param>
        /// <returns>True on success; otherwise, false.</returns>
        public bool LoadFromFile( string fileName )
        {
            // Opening the stream is outside the try, so a missing file throws to the caller
            // instead of returning false.
            using( Stream stream = new FileStream( fileName, FileMode.Open ) )
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer( typeof( DebugConsoleControllerSettings ) );
                    // The loaded object replaces settings completely; the debug settings are not
                    // updated here, unlike in LoadConfigurations.
                    this.settings = (DebugConsoleControllerSettings)serializer.Deserialize( stream );
                                       
                    return true;
                }
                catch( ArgumentNullException exception )
                {
					ElredorTrace.WriteLine( "Error while reading: " + fileName + ": " + exception.Message );
                }
                catch( FormatException exception )
				{
                    ElredorTrace.WriteLine( "Error while reading: " + fileName + ": " + exception.Message );
                }
                catch( InvalidOperationException exception )
                {
                    ElredorTrace.WriteLine( "Error while reading: " + fileName + ": " + exception.Message );
                }
            }

            return false;
        }
    }

}
