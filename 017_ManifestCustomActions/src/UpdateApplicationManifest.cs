/*
 * Installs, rolls back and uninstalls an Excel workbook add-in, run by the setup engine as a
 * custom action. Install first refuses to run if a Start menu folder for the other product exists.
 * It then records the version in HKLM and sets a home environment variable. It attaches the VSTO
 * customization and stamps document properties, normalizes roaming settings in two config files,
 * copies resource assemblies, creates a shortcut and registers the formula assembly with regasm.
 * Rollback and Uninstall clear the variable, run the launcher's uninstall for all-users installs
 * and unregister the formula assembly. The targetDir field is shared and reassigned by many
 * methods, some trimming its last character and some not, so call order decides which form later
 * code sees.
 */
using IWshRuntimeLibrary;
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using Weltador.Application.BAReportUpgradeUtility;
using Path = System.IO.Path;
using File = System.IO.File;
using Directory = System.IO.Directory;
using FileInfo = System.IO.FileInfo;
using DirectoryInfo = System.IO.DirectoryInfo;
using static Microsoft.VisualStudio.Tools.Applications.ServerDocument;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Runtime;


namespace ManifestCustomActions
{
   /// <summary>
   /// The setup engine supplies the targetDir, productVersion, deploymentManifest, document,
   /// assembly, addinName, useRoamingProfiles, allUsers and SrcDir values through
   /// Context.Parameters; Install saves allUsers and targetDir for Uninstall.
   /// </summary>
   [RunInstaller(true)]
    public class UpdateApplicationManifest : Installer
    {
        //Application GUID - this must match the value in the
        //application manifest.
        private readonly Guid SolutionID =
            new Guid("5c725371-594a-4917-a85d-314b1921bf18");
        private const string WeltadorExcelAnalyzerHome = "WELTADOR_BUSINESS_ANALYTICS_HOME";
        private const string excelApplicationPath = @"Software\Microsoft\Office\Excel\Addins\";
        private const string userSettingsLocation2010 = @"Software\Microsoft\Office\14.0\User Settings";
        private const string userSettingsLocation2007 = @"Software\Microsoft\Office\12.0\User Settings";
        private const string addInFriendlyName = "WELTADOR Business Reporter Addin";
        /// <summary>
        /// Holds either the raw targetDir parameter or that value with its last character removed.
        /// AddRegistryEntry, RemoveRegistryEntry and the regasm working directory use whatever form
        /// was stored last, and the first two append file names to it directly.
        /// </summary>
        private string targetDir;
        private const string brNugetPackageCollection = "BrNugetPackageCollection.dll";

        public UpdateApplicationManifest()
        {
        }

        public override void Install(IDictionary stateSaver)
        {
            // base.Install runs first, so the conflict check below still throws before this class
            // changes anything.
            base.Install(stateSaver);
            // Looks for the other product's Start menu folder for the current user and for all
            // users; either one blocks the install.
            if (IsBACLIExist())
                throw new InstallException("WELTADOR Business Analytics is already installed. Uninstall WELTADOR Business Analytics in order to proceed with installing WELTADOR Business Reporter");

            // Opens the key writable and creates it when absent, so the version is written on a
            // first install or a reinstall.
            RegistryKey productVersionKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WELTADOR\WeltadorBusinessAnalytics\Product", true);
            if (productVersionKey == null)
                productVersionKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\WELTADOR\WeltadorBusinessAnalytics\Product");
            string productVersion = Context.Parameters["productVersion"];
            productVersionKey.SetValue("PRODUCT_VERSION", productVersion);

            targetDir = Context.Parameters["targetDir"];
            // Drops the parameter's final character, e.g. "C:\Apps\BR\" becomes "C:\Apps\BR", so
            // the variables and combined paths below have no trailing separator.
            targetDir = targetDir.Remove(targetDir.Length - 1);

            Environment.SetEnvironmentVariable(WeltadorExcelAnalyzerHome, targetDir, EnvironmentVariableTarget.User);
            Environment.SetEnvironmentVariable(WeltadorExcelAnalyzerHome, targetDir, EnvironmentVariableTarget.Machine);

            // A process-scope variable is inherited by processes started later from here, such as
            // the launcher and regasm.
            Environment.SetEnvironmentVariable("WELTADOR_BUSINESS_ANALYTICS_HOME_PROCESS", targetDir, EnvironmentVariableTarget.Process);

            Uri manifestLocation = null;
            if (!Uri.TryCreate(Path.Combine(targetDir,
                    Context.Parameters["deploymentManifest"]),
                    UriKind.RelativeOrAbsolute, out manifestLocation))
            {
                throw new InstallException("The location of the deployment manifest is missing or invalid.");
            }

            // An existing copy of this file in the install folder is deleted before the document
            // is customized.
            string nugetPackageCollectionFilePath = Path.Combine(targetDir, brNugetPackageCollection);
            if (System.IO.File.Exists(nugetPackageCollectionFilePath))
            {
                System.IO.File.Delete(nugetPackageCollectionFilePath);
            }

            string documentLocation = Context.Parameters["document"];

            if (string.IsNullOrEmpty(documentLocation))
            {
                throw new InstallException("The location of the document is missing.");
            }

            // A relative document name is resolved against the trimmed install folder; the
            // assembly path below is built the same way.
            documentLocation = Path.Combine(targetDir, documentLocation);

            string assemblyLocation = Context.Parameters["assembly"];

            if (string.IsNullOrEmpty(assemblyLocation))
            {
                throw new InstallException("The location of the assembly is missing.");
            }

            assemblyLocation = Path.Combine(targetDir, assemblyLocation);

            try
            {
                // Any earlier customization is removed so that the new assembly and manifest
                // replace it.
                if (IsCustomized(documentLocation))
                {
                    RemoveCustomization(documentLocation);
                }

                string[] actions;

                AddCustomization(documentLocation, assemblyLocation, SolutionID,                                       
                    manifestLocation, true, out actions);
            }
            catch (Exception ex)
            {
                // Every failure in removing or adding the customization becomes one
                // InstallException carrying the document path and the inner exception.
                throw new InstallException("The document customization failed. " + documentLocation, ex);
            }


            try
            {
                // Properties are written only after customization succeeded; each failure here
                // drops the original exception.
                OpenXmlFileProcessor.SetCustomProperty(documentLocation, "WELTADOR BA Client Version", productVersion, PropertyTypes.Text);
            }
            catch (Exception)
            {
                throw new InstallException("The document versioning failed.");
            }

            try
            {
                OpenXmlFileProcessor.SetCustomProperty(documentLocation, "WELTADOR BA Client New Formula", "TRUE", PropertyTypes.Text);
            }
            catch (Exception)
            {
                throw new InstallException("New BA formula identifier failed");
            }

            // Config paths are built from the raw parameter values plus ".config", in the install
            // folder, so both the assembly and the add-in name need a matching file.
            WriteToConfigFile(Context.Parameters["assembly"]);
            WriteToConfigFile(Context.Parameters["addinName"]);

            // Any error while copying is swallowed, so a missing Assemblies folder does not stop
            // the install.
            CopySatalliteAssemblies();

            try
            {
                string allUsers = Context.Parameters["allUsers"];
                // Resets the field to the untrimmed value, so AddRegistryEntry and the later
                // regasm run see the form that ends in the separator.
                targetDir = Context.Parameters["targetDir"];
                // Only the exact string "1" means all users; a missing or other value installs per
                // user.
                bool isAllUsers = string.Equals(allUsers, "1");

                createShortCut(documentLocation);

                // Only these two keys are saved. Uninstall casts savedState["allUsers"] to bool;
                // Rollback, which also runs for an install that fails before this point, takes a
                // missing key as not all users.
                stateSaver.Add("allUsers", isAllUsers);
                stateSaver.Add("targetDir", targetDir);

                if (isAllUsers)
                    AddRegistryEntry();
             }
            catch (Exception ex)
            {
                throw new InstallException("Cannot install Addin.", ex);
            }
            // Sits outside the try, so a regasm failure surfaces as a plain Exception, not an
            // InstallException.
            RegisterFormulaAddin();
        }

        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
        }

        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
            try
            {
                // true.Equals gives false for a null or non-bool value instead of throwing as a
                // cast would.
                bool isAllUsers = true.Equals(savedState["allUsers"]);

                // Setting null deletes the variable at user and machine scope; the process-scope
                // variable is left as it is.
                Environment.SetEnvironmentVariable(WeltadorExcelAnalyzerHome, null, EnvironmentVariableTarget.User);
                Environment.SetEnvironmentVariable(WeltadorExcelAnalyzerHome, null, EnvironmentVariableTarget.Machine);

                if (isAllUsers)
                    RemoveRegistryEntry();
            }
            catch (Exception ex)
            {
                throw new InstallException("Cannot remove BusinessReporterAddin.", ex);
            }
            // Runs even when no registration happened; a missing 64-bit or 32-bit regasm is
            // skipped quietly.
            UnRegisterFormulaAddin();
        }

        public override void Uninstall(IDictionary savedState)
        {
            try
            {
                // A missing key throws here, and the catch turns that into an InstallException
                // before any cleanup.
                bool isAllUsers = (bool)savedState["allUsers"];
                targetDir = (string)savedState["targetDir"];

                // Starts from the all-users programs folder and switches to the per-user folder
                // below, the same choice createShortCut made.
                string programsPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonPrograms);

                Environment.SetEnvironmentVariable(WeltadorExcelAnalyzerHome, null, EnvironmentVariableTarget.User);
                Environment.SetEnvironmentVariable(WeltadorExcelAnalyzerHome, null, EnvironmentVariableTarget.Machine);

                if (isAllUsers)
                    RemoveRegistryEntry();
                else
                    programsPath = Environment.GetFolderPath(Environment.SpecialFolder.Programs);

                string shortcutDir = Path.Combine(programsPath, "WELTADOR Business Reporter");
                if (Directory.Exists(shortcutDir))
                    Directory.Delete(shortcutDir, true);


                // The version value is blanked rather than the key deleted, so the key stays for
                // later installs.
                RegistryKey productVersionKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WELTADOR\WeltadorBusinessAnalytics\Product", true);
                if (productVersionKey != null)
                    productVersionKey.SetValue("PRODUCT_VERSION", string.Empty);

                #region Remove Business Reporter Resource Files
                // Only subfolders of the install folder are deleted recursively; files directly in
                // it are left in place.
                DirectoryInfo installFolder = new DirectoryInfo(targetDir);
                foreach(DirectoryInfo subfolder in installFolder.GetDirectories())
                {
                    subfolder.Delete(true);
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw new InstallException("Cannot uninstall BusinessReporterAddin.", ex);
            }
            UnRegisterFormulaAddin();
            // base.Uninstall is called only after this class's cleanup and the regasm
            // unregistration succeed.
            base.Uninstall(savedState);
        }

        /// <summary>
        /// Keeps only the file name and places it in the user's Documents folder, e.g.
        /// "C:\Apps\BR\Book.xlsx" gives "&lt;Documents&gt;\Book.xlsx".
        /// </summary>
        private string CreateTargetLocation(string documentLocation)
        {
            string documentName = Path.GetFileName(documentLocation);
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), documentName);
        }

        /// <summary>
        /// Normalizes the useRoamingProfiles appSettings entry in
        /// "&lt;targetDir&gt;\&lt;assemblyName&gt;.config", filling an empty value first from the
        /// legacy UseRoamingProfile key and then from the setup parameter.
        /// </summary>
        private void WriteToConfigFile(string assemblyName)
        {
            try
            {
                string useRoamingProfilesParameter;
                // Any non-empty parameter, even "0", yields "True"; a missing parameter throws
                // here and is rethrown by the catch at the end.
                if (Context.Parameters["useRoamingProfiles"].ToString() != string.Empty)
                {
                    useRoamingProfilesParameter = "True";
                }
                else
                {
                    useRoamingProfilesParameter = "False";
                }

                targetDir = Context.Parameters["targetDir"];
                targetDir = targetDir.Remove(targetDir.Length - 1);

                string configFilePath = Path.Combine(targetDir, assemblyName + ".config");

                var XmlDoc = new System.Xml.XmlDocument();
                XmlDoc.Load(configFilePath);

                System.Xml.XmlNode rootNode = null;
                // Only direct children are searched, and when several match, the last one wins;
                // the appSettings search below works the same way.
                foreach (System.Xml.XmlNode objNode in XmlDoc.ChildNodes)
                {
                    if (objNode.Name == "configuration")
                    {
                        rootNode = objNode;
                    }
                }

                if (rootNode != null)
                {
                    System.Xml.XmlNode appSettings = null;
                    foreach (System.Xml.XmlNode objNode in rootNode.ChildNodes)
                    {
                        if (objNode.Name == "appSettings")
                        {
                            appSettings = objNode;
                        }
                    }
                    if (appSettings != null)
                    {
                        System.Xml.XmlNode useRoamingProfilesNode = null;

                        var legacyUseRoamingProfile = string.Empty;
                        foreach (System.Xml.XmlNode objNode in appSettings.ChildNodes)
                        {
                            if (objNode.Attributes != null && objNode.Attributes["key"] != null)
                            {
                                if (objNode.Attributes["key"].Value == "useRoamingProfiles")
                                {
                                    useRoamingProfilesNode = objNode;
                                }
                                if (objNode.Attributes["key"].Value == "UseRoamingProfile")
                                {
                                    legacyUseRoamingProfile = objNode.Attributes["value"].Value;
                                }
                            }
                        }
                        if (useRoamingProfilesNode != null)
                        {
                            System.Xml.XmlAttribute valueAttribute = useRoamingProfilesNode.Attributes["value"];
                            // If the current value is empty and the legacy key has a value, the
                            // legacy value is copied in.
                            if (string.IsNullOrEmpty(valueAttribute.Value) & !string.IsNullOrEmpty(legacyUseRoamingProfile))
                            {
                                valueAttribute.Value = legacyUseRoamingProfile;
                            }
                            // With value "" and no legacy key, a parameter of "x" gives "True";
                            // "TRUE" and "FALSE" become "True" and "False", and any other value is
                            // kept.
                            if (valueAttribute.Value == "")
                            {
                                valueAttribute.Value = useRoamingProfilesParameter;
                            }
                            else if (valueAttribute.Value == "FALSE")
                            {
                                valueAttribute.Value = "False";
                            }
                            else if (valueAttribute.Value == "TRUE")
                            {
                                valueAttribute.Value = "True";
                            }
                            // The file is saved only when a useRoamingProfiles entry exists;
                            // otherwise it is left untouched.
                            XmlDoc.Save(configFilePath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrown as a plain Exception whose message holds the original message and stack
                // trace; the original exception type is not kept.
                throw new Exception("Cannot Modify configuration file\n" + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void CopySatalliteAssemblies()
        {
            targetDir = Context.Parameters["targetDir"];
            string strSrcDir = Context.Parameters["SrcDir"];
            targetDir = targetDir.Remove(targetDir.Length - 1);
            // SrcDir and "Assemblies" are concatenated directly, so SrcDir must end with a
            // separator.
            DirectoryInfo source = new DirectoryInfo(strSrcDir + "Assemblies");
            DirectoryInfo target = new DirectoryInfo(targetDir);
            try
            {
                CopyAll(source, target);
            }
            catch (Exception)
            { }
            
        }
        /// <summary>
        /// Recursively mirrors the source tree into target, copying only files whose lowercased
        /// name contains ".resources.dll", e.g. "de\X.resources.dll" goes to
        /// "target\de\X.resources.dll", overwriting existing files. Subfolders are created even
        /// when they receive no files, and ".svn" folders are skipped.
        /// </summary>
        public void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {

            if (!Directory.Exists(target.FullName))
                Directory.CreateDirectory(target.FullName);

            foreach (FileInfo fi in source.GetFiles())
            {
                // The file named Weltador.Application.BusinessAnalytics.dll is excluded by exact,
                // case-sensitive name.
                if (!(fi.Name == "Weltador.Application.BusinessAnalytics.dll") && (fi.Name.ToLower().Contains(".resources.dll")))
                    fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
            }

            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                if (diSourceSubDir.Name.Equals(".svn"))
                {
                    continue;
                }
                DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                CopyAll(diSourceSubDir, nextTargetSubDir);
            }
        }

        private void createShortCut(string documentLocation)
        {
            WshShell shell = new WshShell();

            targetDir = Context.Parameters["targetDir"];

            string allUsers = Context.Parameters["allUsers"];
            targetDir = Context.Parameters["targetDir"];
            IWshShortcut shortcut;

            // Uses the same "1" test as Install, placing the shortcut under the common or per-user
            // programs folder; CreateDirectory does nothing if the folder exists.
            if (string.Equals(allUsers, "1"))
            {
                Directory.CreateDirectory(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonPrograms) + "\\WELTADOR Business Reporter");
                shortcut = (IWshShortcut)shell.CreateShortcut(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonPrograms) + "\\WELTADOR Business Reporter\\WELTADOR Business Reporter.lnk");
            }
            else
            {
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Programs) + "\\WELTADOR Business Reporter");
                shortcut = (IWshShortcut)shell.CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.Programs) + "\\WELTADOR Business Reporter\\WELTADOR Business Reporter.lnk");
            }

            shortcut.TargetPath = documentLocation;
            // The raw targetDir is used, so the icon path only resolves when the parameter ends in
            // a separator.
            shortcut.IconLocation = targetDir + "WeltadorBusinessAnalytics.ico";
            shortcut.Description = "WELTADOR Business Reporter";
            shortcut.Save();
        }

        /// <summary>
        /// Reads the DWORD "Count" and writes it back plus one, e.g. 5 becomes 6. A missing value,
        /// or one equal to int.MaxValue, is written as 1, and a non-int value throws on the cast.
        /// </summary>
        private void IncrementCounter(RegistryKey instructionKey)
        {
            int count = 1;
            Object rawCount = instructionKey.GetValue("Count");
            if (rawCount != null && (int)rawCount != int.MaxValue)
                count = (int)rawCount + 1;
            instructionKey.SetValue("Count", count);
        }

        private void RemoveRegistryEntry()
        {
            // The launcher path is concatenated onto the current targetDir. When the file is
            // absent, nothing is done, and otherwise this blocks until the launcher exits;
            // AddRegistryEntry does the same with "register".
            string launcherPath = targetDir + "WELTADORBusinessAnalyticsLauncher.exe";
            if (File.Exists(launcherPath))
                Process.Start(launcherPath, "uninstall").WaitForExit();
        }
    
        private void AddRegistryEntry()
        {
            string launcherPath = targetDir + "WELTADORBusinessAnalyticsLauncher.exe";
            if (File.Exists(launcherPath))
                Process.Start(launcherPath, "register").WaitForExit();
        }

        private bool IsBACLIExist()
        {
            string shortcutDir = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Programs), "WELTADOR Business Analytics");
            string commonShortcutDir = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonPrograms), "WELTADOR Business Analytics");

            return Directory.Exists(shortcutDir) || Directory.Exists(commonShortcutDir);
        }

        /// <summary>
        /// Registers with the running runtime's regasm first, then with the other-bitness copy when
        /// one exists.
        /// </summary>
        private void RegisterFormulaAddin()
        {
            RegisterFormulaAddin("default");
            RegisterFormulaAddin("other");
        }

        private void UnRegisterFormulaAddin()
        {
            UnRegisterFormulaAddin("default");
            UnRegisterFormulaAddin("other");
        }


        /// <summary>
        /// For "default", the regasm in the current runtime directory is used without an existence
        /// check. For "other", the path is swapped between Framework and Framework64, e.g.
        /// "C:\Windows\Microsoft.NET\Framework\v4.0.30319\" becomes "...\Framework64\v4.0.30319\",
        /// and the method returns quietly if that regasm is missing.
        /// </summary>
        private void RegisterFormulaAddin(string cpu)
        {
            ProcessStartInfo startinfo = null;
            string regasmPath = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory();
            try
            {
                startinfo = new ProcessStartInfo();

                // The dll is named without a path, so regasm finds it through this working
                // directory.
                startinfo.WorkingDirectory = targetDir;
                startinfo.FileName = Path.Combine(regasmPath, "regasm.exe");
                if (cpu == "other")
                {
                    if (regasmPath.Contains(@"\Framework\"))
                    {
                        regasmPath = regasmPath.Replace(@"\Framework\", @"\Framework64\");
                    } else if (regasmPath.Contains(@"\Framework64\"))
                    {
                        regasmPath = regasmPath.Replace(@"\Framework64\", @"\Framework\");
                    }

                    startinfo.FileName = Path.Combine(regasmPath, "regasm.exe");
                   
                    if(!File.Exists(startinfo.FileName))
                    {
                        return;
                    }
                }
                startinfo.Arguments = "/silent /codebase Weltador.Application.BaFormula.dll";
                Process.Start(startinfo).WaitForExit();
            }
            catch (Exception ex)
            {
                throw new Exception("Cannot Register the BA Formula Addin\n" + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Mirrors RegisterFormulaAddin with "/unregister", including the bitness swap and the
        /// quiet return when the other regasm is missing.
        /// </summary>
        private void UnRegisterFormulaAddin(string cpu)
        {
            ProcessStartInfo startinfo = null;
            string regasmPath = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory();
            try
            {
                startinfo = new ProcessStartInfo();

                startinfo.WorkingDirectory = targetDir;
                startinfo.FileName = Path.Combine(regasmPath, "regasm.exe");
                if (cpu == "other")
                {
                    if (regasmPath.Contains(@"\Framework\"))
                    {
                        regasmPath = regasmPath.Replace(@"\Framework\", @"\Framework64\");
                    }
                    else if (regasmPath.Contains(@"\Framework64\"))
                    {
                        regasmPath = regasmPath.Replace(@"\Framework64\", @"\Framework\");
                    }

                    startinfo.FileName = Path.Combine(regasmPath, "regasm.exe");

                    if (!File.Exists(startinfo.FileName))
                    {
                        return;
                    }
                }

                startinfo.Arguments = "/silent /codebase /unregister Weltador.Application.BaFormula.dll";
                Process.Start(startinfo).WaitForExit();
            }
            catch (Exception ex)
            {
                // Rethrown as a plain Exception with the message and stack trace of the original;
                // Rollback and Uninstall call this outside their try blocks.
                throw new Exception("Cannot Un-Register the BA Formula Addin\n" + ex.Message + "\n" + ex.StackTrace);
            }
        }
    }
}
