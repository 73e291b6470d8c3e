/*
 * Runs the launcher's register and uninstall commands in process and checks the Excel add-in
 * registry key they write and remove. An uninstall first clears any key left by an earlier run,
 * and the key is looked for in the machine hive when the test runs as administrator, else in the
 * user hive.
 */
using System;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace Weltador.Tests.Part002
{
    public class LauncherTests
    {
        const string AddinPath = "SOFTWARE\\Microsoft\\Office\\Excel\\Addins\\BusinessAnalyticsAddIn";

        static void RunMain(params string[] args)
        {
            // Main is not public, so it is found by reflection; the true argument makes a missing
            // type throw instead of giving null.
            Type program = Type.GetType("BALauncher.Program, WELTADORBusinessAnalyticsLauncher", true);
            program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        [Fact]
        public void RegisterThenUninstallAddsAndRemovesTheAddinKey()
        {
            // The Office key is what an installed Office holds: the test does the host's part.
            Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Office").Close();
            Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Office\\Excel\\Addins").Close();
            Environment.SetEnvironmentVariable("WELTADOR_BUSINESS_ANALYTICS_HOME", "/opt/BA/bin/Reporter.exe");
            RunMain("uninstall");
            bool admin = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent())
                .IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
            RegistryKey hive = admin ? Registry.LocalMachine : Registry.CurrentUser;

            RunMain("register");
            using (RegistryKey key = hive.OpenSubKey(AddinPath))
            {
                Assert.NotNull(key);
                Assert.Equal(3, key.GetValue("LoadBehavior"));
                // The manifest is the directory of the path in the environment variable joined by
                // a backslash to the manifest name: /opt/BA/bin/Reporter.exe gives /opt/BA/bin.
                Assert.Equal("/opt/BA/bin\\Weltador.Application.BusinessAnalyticsAddIn.vsto|vstolocal", key.GetValue("Manifest"));
            }

            RunMain("uninstall");
            Assert.Null(hive.OpenSubKey(AddinPath));
        }
    }
}
