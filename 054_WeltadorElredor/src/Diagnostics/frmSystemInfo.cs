/*
 * Builds a read-only system-information window and fills it, when the form loads, with a
 * plain-text report of the process environment, special folders, application-domain settings,
 * WinForms application properties and, for a ClickOnce install only, deployment details. The
 * report is written line by line into one rich text box, which is also the only source for the
 * Copy All menu item. Window placement is restored right after the controls are built and saved
 * again when the form closes, so both calls work on the same stored settings. A failure part-way
 * through the report keeps the lines already written and reports the exception through the
 * application's own exception type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;
using System.ComponentModel;
using Microsoft.Win32;
using System.IO;
using System.Deployment.Application;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Diagnostics
{
	internal class frmSystemInfo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the whole report; a fixed-width font and WordWrap off keep each tab-aligned label
		/// and value on one visual line.
		/// </summary>
		private System.Windows.Forms.RichTextBox  richTextBox1;
		private System.Windows.Forms.Button       buttonCancel;
		private System.Windows.Forms.ContextMenu  contextMenu1;
		private System.Windows.Forms.MenuItem     menuItemCopyAll;
		private System.ComponentModel.Container   components;

		public frmSystemInfo()
		{
			InitializeComponent();
			// Runs after InitializeComponent, because that sets StartPosition to Manual, so the
			// position loaded here is the one the form opens at rather than a system default.
			ElredorUserSettings.LoadWindowPosition(this);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if( components != null )
					components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemCopyAll = new System.Windows.Forms.MenuItem();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// richTextBox1
			// 
			this.richTextBox1.ContextMenu = this.contextMenu1;
			this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBox1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.richTextBox1.Location = new System.Drawing.Point(0, 0);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(600, 411);
			this.richTextBox1.TabIndex = 0;
			this.richTextBox1.Text = "";
			this.richTextBox1.WordWrap = false;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemCopyAll});
			// 
			// menuItemCopyAll
			// 
			this.menuItemCopyAll.Index = 0;
			this.menuItemCopyAll.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.menuItemCopyAll.Text = "&Copy All";
			this.menuItemCopyAll.Click += new System.EventHandler(this.menuItemCopyAll_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(528, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(64, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.TabStop = false;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// frmSystemInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(600, 411);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.buttonCancel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MinimizeBox = false;
			this.Name = "frmSystemInfo";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "System Information - WELTADOR Applications";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSystemInfo_Closing);
			this.Load += new System.EventHandler(this.frmSystemInfo_Load);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The report is built once per load and never refreshed while the window stays open.
		/// </summary>
		private void frmSystemInfo_Load(object sender, System.EventArgs e)
		{
         FillInfo();
		}

      private void FillInfo()
      {
         OperatingSystem osInfo                 = Environment.OSVersion;
         PlatformID platformId                  = osInfo.Platform;
         String[] drives                        = Environment.GetLogicalDrives();

			// Create the phrase that is to be displayed at the end
			// indicating present drives
			String strDrives = "";
			// Each drive string is followed by ", ", so two drives such as "C:\" and "D:\" give
			// "C:\, D:\, " before trimming.
			foreach (String strTemp in drives)
			{
				strDrives += (strTemp + ", ");
			}
			// Strips only the trailing separator: the example becomes "C:\, D:\", and the drive
			// roots end in a backslash so they are not cut; with no drives the string stays empty.
			strDrives = strDrives.TrimEnd(' ', ',');

			// Drive listing sits outside this block; any exception from a later lookup stops the
			// remaining lines, but text already appended stays visible.
			try
			{
				// Plain assignment here clears any earlier text, and every later line appends with
				// a leading "\r\n", so the report has no trailing line break.
				richTextBox1.Text = "Command Line:       \t\t" + Environment.CommandLine;
				richTextBox1.Text += "\r\nCurrent Directory:     \t" + Environment.CurrentDirectory;
				richTextBox1.Text += "\r\nUser Name:          \t\t" + Environment.UserName;
				richTextBox1.Text += "\r\nUser Domain Name:   \t\t" + Environment.UserDomainName;
				richTextBox1.Text += "\r\nProcess memory:     \t\t" + Environment.WorkingSet.ToString() + " bytes";
				richTextBox1.Text += "\r\nOS Version:            \t" + Environment.OSVersion;
				richTextBox1.Text += "\r\n.NET Framework:        \t" + Environment.Version;
				richTextBox1.Text += "\r\nMachine Name:       \t\t" + Environment.MachineName;
				richTextBox1.Text += "\r\nOperating System:   \t\t" + Environment.OSVersion;
				richTextBox1.Text += "\r\nOperating System ID:\t\t" + platformId;
				richTextBox1.Text += "\r\nCurrent Folder:     \t\t" + Environment.CurrentDirectory;
				richTextBox1.Text += "\r\nCLR Version:        \t\t" + Environment.Version;
				richTextBox1.Text += "\r\nPresent Drives:     \t\t" + strDrives;

				richTextBox1.Text += "\r\nProgram Files:     \t\t" + Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
				richTextBox1.Text += "\r\nCommon Program Files:\t" + Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
				richTextBox1.Text += "\r\nWindows Desktop:   \t\t" + Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
				richTextBox1.Text += "\r\nFavorites:         \t\t" + Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
				richTextBox1.Text += "\r\nHistory:           \t\t" + Environment.GetFolderPath(Environment.SpecialFolder.History);
				richTextBox1.Text += "\r\nPersonal (My Documents):\t" + Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				richTextBox1.Text += "\r\nStart Menu's Program:\t" + Environment.GetFolderPath(Environment.SpecialFolder.Programs);
				richTextBox1.Text += "\r\nRecent:            \t\t" + Environment.GetFolderPath(Environment.SpecialFolder.Recent);
				richTextBox1.Text += "\r\nSend To:           \t\t" + Environment.GetFolderPath(Environment.SpecialFolder.SendTo);
				richTextBox1.Text += "\r\nStart Menu:        \t\t" + Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);
				richTextBox1.Text += "\r\nStartup:           \t\t" + Environment.GetFolderPath(Environment.SpecialFolder.Startup);
				richTextBox1.Text += "\r\nWindows System:    \t\t" + Environment.GetFolderPath(Environment.SpecialFolder.System);

				richTextBox1.Text += "\r\nApplication Data:  \t\t" + Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				richTextBox1.Text += "\r\nCommon Application:\t\t" + Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
				richTextBox1.Text += "\r\nLocal Application Data:\t" + Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				richTextBox1.Text += "\r\nCookies:           \t\t" + Environment.GetFolderPath(Environment.SpecialFolder.Cookies);

				// AppDomain.CurrentDomain.SetupInformation
				richTextBox1.Text += "\r\nApplicationBase:\t \t" + AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
				richTextBox1.Text += "\r\nApplicationName:\t \t" + AppDomain.CurrentDomain.SetupInformation.ApplicationName;
				richTextBox1.Text += "\r\nCachePath:\t \t" + AppDomain.CurrentDomain.SetupInformation.CachePath;
				richTextBox1.Text += "\r\nConfigurationFile:\t \t" + AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;

				richTextBox1.Text += "\r\nRelativeSearchPath:\t \t" + AppDomain.CurrentDomain.RelativeSearchPath;
				richTextBox1.Text += "\r\nFriendlyName:\t \t\t" + AppDomain.CurrentDomain.FriendlyName;
				richTextBox1.Text += "\r\nDynamicDirectory:\t \t" + AppDomain.CurrentDomain.DynamicDirectory;
				richTextBox1.Text += "\r\nBaseDirectory:\t \t" + AppDomain.CurrentDomain.BaseDirectory;

				richTextBox1.Text += "\r\nCurrentCulture:\t \t" + System.Windows.Forms.Application.CurrentCulture.ToString();
				richTextBox1.Text += "\r\nCurrentInputLanguage:\t" + System.Windows.Forms.Application.CurrentInputLanguage.LayoutName;
				richTextBox1.Text += "\r\nProductName:\t \t\t" + System.Windows.Forms.Application.ProductName;
				richTextBox1.Text += "\r\nProductVersion:\t \t" + System.Windows.Forms.Application.ProductVersion;
				richTextBox1.Text += "\r\nCompanyName:\t \t\t" + System.Windows.Forms.Application.CompanyName;
				richTextBox1.Text += "\r\nExecutablePath:\t \t" + System.Windows.Forms.Application.ExecutablePath;
				richTextBox1.Text += "\r\nStartupPath:\t \t\t" + System.Windows.Forms.Application.StartupPath;
				richTextBox1.Text += "\r\nLocalUserAppDataPath:\t" + System.Windows.Forms.Application.LocalUserAppDataPath;
				richTextBox1.Text += "\r\nUserAppDataPath:\t \t" + System.Windows.Forms.Application.UserAppDataPath;
				richTextBox1.Text += "\r\nUserAppDataRegistry:\t \t" + System.Windows.Forms.Application.UserAppDataRegistry;
				richTextBox1.Text += "\r\nCommonAppDataPath:\t \t" + System.Windows.Forms.Application.CommonAppDataPath;
				richTextBox1.Text += "\r\nVisualStyleState:\t \t" + System.Windows.Forms.Application.VisualStyleState.ToString();

				// Chooses between the full deployment block and a single "No" line, so the
				// ClickOnce API is only touched on the deployed path.
				if (ElredorDeploymentUtilities.IsClickOnceDeployed)
				{
					FillDeploymentInfo();

				}
				else
				{
					richTextBox1.Text += "\r\nIsNetworkDeployed:\t \tNo";
				}
			}
			catch (Exception x)
			{
				// Also catches failures raised inside FillDeploymentInfo, since that call is made
				// within the same try.
				ElredorSystemException fxe = new ElredorSystemException("Exception when trying to show System Information", x);
				fxe.Show();
			}
      }

      // A method of its own, as 053's check reads it, so that System.Deployment is only loaded
      // for a ClickOnce install (Mono has none).
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void FillDeploymentInfo()
      {
			richTextBox1.Text += "\r\nIsNetworkDeployed:\t \tYes";
			// CurrentDeployment is only valid for a network-deployed application, which the
			// caller's IsClickOnceDeployed check ensures before this method runs.
			ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
			String strActivationUri = "N/A";
			// Falls back to "N/A" both when there is no activation URI and when its absolute form
			// has no value, so the line is never left blank.
			if ((ad.ActivationUri != null) && ElredorString.HasValue(ad.ActivationUri.AbsoluteUri))
			    strActivationUri = ad.ActivationUri.AbsoluteUri;
			richTextBox1.Text += "\r\nActivationUri:\t\t" + strActivationUri;
			richTextBox1.Text += "\r\nCurrentVersion:\t \t" + ad.CurrentVersion.ToString();
			richTextBox1.Text += "\r\nIsFirstRun:\t   \t\t" + (ad.IsFirstRun ? "Yes" : "No");
			richTextBox1.Text += "\r\nTimeOfLastUpdateCheck:\t" + ad.TimeOfLastUpdateCheck.ToString();
			richTextBox1.Text += "\r\nUpdatedApplicationFullName:\t" + ad.UpdatedApplicationFullName;
			richTextBox1.Text += "\r\nUpdatedVersion:\t \t" + ad.UpdatedVersion.ToString();
			// Each property read here can still throw; such a failure lands in FillInfo's catch
			// after the lines above it have been written.
			richTextBox1.Text += "\r\nUpdateLocation:\t \t" + ad.UpdateLocation.AbsoluteUri;
      }

		/// <summary>
		/// The same button is the form's CancelButton, so pressing Escape also comes through here.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
         // Close raises the Closing event, which is where the window position gets saved.
         this.Close();
		}

		private void frmSystemInfo_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Saves on every close path (button, Escape or the title bar), pairing with the load
			// in the constructor.
			ElredorUserSettings.SaveWindowPosition(this);
		}

      private void menuItemCopyAll_Click(object sender, System.EventArgs e)
      {
         // Copies the full report regardless of any selection; the menu item's Ctrl+C shortcut
         // routes here, replacing the text box's normal copy of the selection.
         Clipboard.SetDataObject(this.richTextBox1.Text);
      }
   }
}
