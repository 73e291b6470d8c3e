/*
 * Registers or removes an Excel add-in entry under the Office Addins registry key. The
 * machine-wide hive is used when running as administrator; otherwise the per-user hive is used,
 * but only if no machine-wide entry exists. SetRegistryPath must run first, because it fills the
 * static keys that Register, RemoveRegistryEntry and CloseRegistryKeys share. With no arguments
 * the entry is registered and a template is opened; an argument containing "uninstall" or
 * "register" removes or adds the entry.
 */
using System;
using System.Diagnostics;
using System.Security.Principal;
using Microsoft.Win32;
using System.IO;

namespace BALauncher
{
    class Program
    {
        private static readonly string registryAddinPath = "SOFTWARE\\Microsoft\\Office\\Excel\\Addins";
		private static readonly string registryOfficePath = "SOFTWARE\\Microsoft\\Office";
		/// <summary>
		/// Holds the install location read from an environment variable; envPath is its parent
		/// directory, set only by Register.
		/// </summary>
		private static string envVar = null;
        private static string envPath = null;
        private static RegistryKey excelAddinKey = null;
        private static RegistryKey officeKey = null;

		static void Main(string[] args)
        {
            SetRegistryPath();

			if (args.Length == 0) 
            {
                Register(excelAddinKey);
                // envPath is set by the Register call above, so this call must come after it.
                Process.Start(envPath + "\\WELTADORBusinessReporter.xltx");
            }
		    else 
            {
                try
                {
			        // "uninstall" is tested first, so an argument containing both words removes
			        // the entry.
			        if (args[0].Contains("uninstall")) 
                    {
				        RemoveRegistryEntry();
                    }
                    else if (args[0].Contains("register"))
                    {
                        Register(excelAddinKey);
                    }

                } catch(Exception e) 
			    {
				    throw new Exception(e.Message);	
			    } finally 
			    {
                    // Runs even when removal or registration throws, so opened keys are released.
                    CloseRegistryKeys();
                }
            }
        }

        private static void SetRegistryPath()
        {
            if (IsAdministrator())
            {
                officeKey = Registry.LocalMachine.OpenSubKey(registryOfficePath, true);
                if (officeKey.OpenSubKey("Excel") == null)
                {
                    officeKey.CreateSubKey("Excel\\Addins");
                }
                excelAddinKey = Registry.LocalMachine.CreateSubKey(registryAddinPath);
            }
            else if (HasAddinHKLM() == false)
            {
                // When a machine-wide entry already exists for a non-administrator, excelAddinKey
                // stays null, and Register and RemoveRegistryEntry then do nothing.
                excelAddinKey = Registry.CurrentUser.CreateSubKey(registryAddinPath);
            }
        }

        private static void CloseRegistryKeys()
        {
            if (excelAddinKey != null)
            {
                excelAddinKey.Close();
            }
            if (officeKey != null)
            {
                officeKey.Close();
            }
        }

		private static void Register(RegistryKey where) 
        {
            // Prefers the process-scoped variable and falls back to the second one when the first
            // is null or empty.
            envVar = Environment.GetEnvironmentVariable("WELTADOR_BUSINESS_ANALYTICS_HOME_PROCESS");
            if (String.IsNullOrEmpty(envVar))
            {
                envVar = Environment.GetEnvironmentVariable("WELTADOR_BUSINESS_ANALYTICS_HOME");
            }

            // For "C:\App\bin\run.exe" this yields "C:\App\bin", the folder for the manifest and
            // template.
            envPath = Path.GetDirectoryName(envVar);
            if (where != null)
            {
                // An existing entry is left untouched, so its values are never rewritten.
                if (where.OpenSubKey("BusinessAnalyticsAddIn") == null)
                {
                    RegistryKey key = where.CreateSubKey("BusinessAnalyticsAddIn");
                    key.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                    key.SetValue("Description", "Weltador.Application.BusinessAnalyticsAddIn  -- an addin created with VSTO technology", RegistryValueKind.String);
                    key.SetValue("Manifest", envPath + "\\Weltador.Application.BusinessAnalyticsAddIn.vsto|vstolocal", RegistryValueKind.String);
                    key.SetValue("FriendlyName", "WELTADOR Business Reporter Addin", RegistryValueKind.String);
                    key.Close();
                }
                where.Close();
            }
		}
		
		static void RemoveRegistryEntry() {
            if (excelAddinKey != null && excelAddinKey.OpenSubKey("BusinessAnalyticsAddIn") != null)
            {
                excelAddinKey.DeleteSubKeyTree("BusinessAnalyticsAddIn");
            }
        }

        private static bool HasAddinHKLM()
        {
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(registryAddinPath);
                // If the Addins key is absent, key is null and this throws; the catch reports
                // false.
                if (key.OpenSubKey("BusinessAnalyticsAddIn") != null)
                {
                    key.Close();
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool IsAdministrator()
        {
            return (new WindowsPrincipal(WindowsIdentity.GetCurrent()))
                    .IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
