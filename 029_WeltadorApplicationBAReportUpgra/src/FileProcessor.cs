/*
 * Decides whether a workbook on disk is a report this utility can upgrade, and if so backs it up
 * and upgrades it. UpgradeReport runs a fixed chain of checks: existence, read-only flag, ".xls"
 * extension, zip signature, solution ID custom property, then the client-version property; the
 * first check that fails picks the returned status. Reading and writing custom properties goes
 * through OpenXmlFileProcessor, and formula upgrades go through BaFormulaUpgrader. BackupReport
 * makes timestamped copies and keeps the message of its last failure in a static field, which
 * BackupErrorMessage exposes. GetBAClientVersion caches the product version it reads from the
 * registry in another static field.
 */
#region Using directives

using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using DocumentFormat.OpenXml.Packaging;

using Microsoft.Win32;

#endregion

namespace Weltador.Application.BAReportUpgradeUtility
{
    public static class FileProcessor
    {
        /// <summary>
        /// Accepted values of the "Solution ID" custom property. IsNotBAReport treats a file as a
        /// report only when its value equals one of these exactly, because Contains uses
        /// case-sensitive string equality.
        /// </summary>
        private static readonly string[] BA_SOLUTIONS = {"{36eb6792-3a29-43b3-8cd0-f67d266fb426}", "{15727DE6-F92D-4E46-ACB4-0E2C58B31A18}"};
        
        // to store product version
        private static string productVersion = null;

        // to store backup error message
        private static string backupErrorMessage = null;

        #region Constants

        /// <summary>
        /// IsAlreadyUpgraded reads this property. A non-empty value, together with a missing
        /// "_AssemblyName" property, marks a report as already upgraded.
        /// </summary>
        public const string BA_CLIENT_VER_PARAM = "WELTADOR BA Client Version";

        private const string VSTO_SOLUTION_PARAM = "Solution ID";
        /// <summary>
        /// Name of the scratch folder that IsNotBAReport creates beside the report while repacking
        /// it. The folder is deleted afterwards together with its contents.
        /// </summary>
        private const string TEMP_FILE_GUID = "{041F11C6-A2D4-446C-A4FE-D94284FC7F21}";
        #endregion

        /// <summary>
        /// Fetches the error message of backup
        /// </summary>
        public static string BackupErrorMessage
        {
            // Holds the message of the most recent failed backup. A later successful backup does
            // not clear it, so the value can be stale.
            get
            {
                return backupErrorMessage;
            }
        }

        /// <summary>
        /// Responsable for upgrading report
        /// </summary>
        /// <param name="fullName">Report path</param>
        /// <param name="backupPath">Backup path</param>
        /// <param name="isFromLauncher">'True' when upgrading reports from BA Launcher</param>
        /// <returns>The upgrade status considering the entire process</returns>
        public static UpgradeStatus UpgradeReport(string fullName, string backupPath, string isFromLauncher = "false")
        {
            // Any exception from the checks or the upgrade steps is shown in a message box and
            // mapped to Error, so callers only ever receive a status.
            try
            {
                // Check whether the file exists
                FileInfo fileInfo = new FileInfo(fullName);
                if (!fileInfo.Exists)
                {
                    return UpgradeStatus.FileNotFound;
                }

                // Check whether the file is in readonly mode
                if (fileInfo.IsReadOnly)
                {
                    return UpgradeStatus.FileReadOnly;
                }

                // The extension test runs before the zip test. A legacy binary ".xls" is not a zip
                // package, so without this order it would be reported as NotABAReport instead of
                // NotSupportedFileFormat.
                if (IsOleFile(fullName))
                {
                    return UpgradeStatus.NotSupportedFileFormat;
                }
                else if (!ZipUtil.IsZipFile(fullName))
                {
                    // A file that does not start with the zip signature cannot be an Open XML
                    // package.
                    return UpgradeStatus.NotABAReport;
                }

                // Check whether not a BA report
                if (IsNotBAReport(fullName))
                {
                    return UpgradeStatus.NotABAReport;
                }

                // Check whether already upgraded
                else if (IsAlreadyUpgraded(fullName))
                {
                    // An already-upgraded report still gets its formulas upgraded when
                    // BaFormulaUpgrader says they are not yet upgraded. A backup is always taken
                    // first. When isFromLauncher is not "false", the backup is made but the
                    // formula step is skipped and the code falls through to AlreadyUpgraded.
                    if (BaFormulaUpgrader.IsFormulaAlreadyUpgraded(fullName))
                    {
                        return UpgradeStatus.AlreadyUpgraded;
                    }
                    else
                    {
                        if (BackupReport(fullName, backupPath) == BackupStatus.Done)
                        {
                            // isFromLauncher is a string compared exactly with "false". A value
                            // such as "False" or null therefore takes the launcher path.
                            if (isFromLauncher == "false")
                            {
                                return BaFormulaUpgrader.UpgradeBaFormula(fullName, UpgradeStatus.AlreadyUpgraded);
                            }
                        }
                        else
                        {
                            return UpgradeStatus.BackupError;
                        }
                    }
                    // Reached after a successful backup on the launcher path.
                    return UpgradeStatus.AlreadyUpgraded;
                }
                else
                {
                    // For a report not yet upgraded, a normal run backs it up, rewrites its custom
                    // properties and then runs the formula step. A launcher run skips both the
                    // backup and the formula step.
                    if (isFromLauncher == "false")
                    {
                        if (BackupReport(fullName, backupPath) == BackupStatus.Done)
                        {
                            UpgradeStatus status = UpgradeBaReport(fullName);
                            // The status of the property step is passed into UpgradeBaFormula, and
                            // its return value becomes the final result.
                            return BaFormulaUpgrader.UpgradeBaFormula(fullName, status);
                        }
                        return UpgradeStatus.BackupError;
                    }
                    else
                    {
                        return UpgradeBaReport(fullName);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, About.ApplicationName);
                return UpgradeStatus.Error;
            }
        }

        /// <summary>
        /// Decides by extension only, ignoring case. "Report.XLS" returns true, but a binary
        /// workbook renamed to ".xlsx" is not caught here and is rejected later by the zip test.
        /// </summary>
        private static bool IsOleFile(string fullName)
        {
            FileInfo fileInfo = new FileInfo(fullName);
            if (fileInfo.Extension.ToLower().Equals(".xls"))
                return true;
            else return false;
        }

        /// <summary>
        /// Checks whether the file is a BA report
        /// </summary>
        /// <param name="fullName">File path</param>
        /// <returns>True if not a BA report or any errors such as file corrupt</returns>
        private static bool IsNotBAReport(string fullName)
        {
            // A null result means the property was not found, which triggers a single repack and a
            // second read.
            string value = OpenXmlFileProcessor.GetCustomProperty(fullName, VSTO_SOLUTION_PARAM);
            // When the property is not found, the file is repacked (unzipped and zipped again) and read once more.
            if (value == null)
            {
                // Repacking unzips the file into the scratch folder and zips it again as
                // "<name>.temp.xlsx". It then deletes the folder, and File.Replace moves the
                // repacked copy over the original without keeping a copy. The original file is
                // replaced whether or not it turns out to be a report.
                try
                {
                    string zipFile = fullName;
                    string zipFileR = fullName + ".temp.xlsx";
                    string folder = (new FileInfo(fullName)).DirectoryName + "\\" + TEMP_FILE_GUID;
                    ZipUtil.UnzipFile(zipFile, null, folder);
                    ZipUtil.ZipFile(zipFileR, null, folder);
                    Directory.Delete(folder, true);
                    File.Replace(zipFileR, zipFile, null);
                    value = OpenXmlFileProcessor.GetCustomProperty(fullName, VSTO_SOLUTION_PARAM);
                }
                catch (Exception)
                {
                    // Any failure while repacking or rereading is treated like a missing property,
                    // so the file counts as not a report.
                    value = null;
                }
            }
            // Null and empty values both mean not a report.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            if (BA_SOLUTIONS.Contains(value))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Check whether the report is already upgraded
        /// </summary>
        /// <param name="fullName">Report path</param>
        /// <returns>true if already upgraded</returns>
        private static bool IsAlreadyUpgraded(string fullName)
        {
            string excel2003ReportVersion = string.Empty;
            string value = OpenXmlFileProcessor.GetCustomProperty(fullName, BA_CLIENT_VER_PARAM);
            excel2003ReportVersion = OpenXmlFileProcessor.GetCustomProperty(fullName, "_AssemblyName");
            // Both properties are read from the file. For example, a version value plus a
            // non-empty "_AssemblyName" returns false, so that file goes through the full upgrade
            // path.
            if (!string.IsNullOrEmpty(value) && string.IsNullOrEmpty(excel2003ReportVersion))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Upgrade the report
        /// </summary>
        /// <param name="fullName">Report path</param>
        /// <returns>'True' on success</returns>
        private static UpgradeStatus UpgradeBaReport(string fullName)
        {
            // The upgrade itself is the custom-property rewrite in
            // OpenXmlFileProcessor.UpdateCustomProperties. A false result maps to Error.
            if (OpenXmlFileProcessor.UpdateCustomProperties(fullName))
            {
                return UpgradeStatus.Done;
            }
            else
            {
                return UpgradeStatus.Error;
            }
        }

        /// <summary>
        /// Backup the existing copy of the report before upgradiation
        /// </summary>
        /// <param name="fileFullName">Report path</param>
        /// <param name="backupPath">Backup path</param>
        /// <returns>'True' on successfull backup</returns>
        private static BackupStatus BackupReport(string fileFullName, string backupPath)
        {
            try
            {
                string fileName = Path.GetFileNameWithoutExtension(fileFullName);
                string fileExtention = Path.GetExtension(fileFullName);
                // The backup name is the original name, a timestamp and the extension. For
                // example, "Sales.xlsx" becomes "Sales_" followed by 18 digits
                // (yyyyMMddHHmmssffff) and then ".xlsx".
                fileName = fileName + DateTime.Now.ToString("_yyyyMMddHHmmssffff");
                fileName = fileName + fileExtention;
                // File.Copy is called without overwrite. It throws if a file with that name exists
                // or if backupPath cannot be written; either case is caught below and returned as
                // Error.
                File.Copy(fileFullName, Path.Combine(backupPath, fileName));
                return BackupStatus.Done;
            }
            catch (Exception e)
            {
                backupErrorMessage = e.Message;
                return BackupStatus.Error;
            }
            
        }

        /// <summary>
        /// Gets the Product Version from the registry
        /// </summary>
        /// <returns>Product Version</returns>
        internal static string GetBAClientVersion()
        {
            // The cached value is reused only when it is non-empty. A failed or empty lookup is
            // therefore repeated on every call.
            if (string.IsNullOrEmpty(productVersion))
            {
                try
                {
                    // ClickOnce installs read the per-user uninstall entry. Other installs read
                    // the machine-wide product key, first at the plain path and then under
                    // Wow6432Node.
                    if (IsClickOnceDeployed())
                    {
                        productVersion = GetBAClickOnceVersion();
                    }
                    else
                    {
                        RegistryKey regKey = Registry.LocalMachine.OpenSubKey("Software\\WELTADOR\\WeltadorBusinessAnalytics\\Product");
                        if (regKey == null)
                        {
                            regKey = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\WELTADOR\\WeltadorBusinessAnalytics\\Product");
                            if (regKey == null)
                            {
                                // Returns empty without caching, so the next call looks again.
                                return string.Empty;
                            }
                        }
                        // A missing PRODUCT_VERSION value yields the default "", which the empty
                        // check above treats as not cached.
                        productVersion = regKey.GetValue("PRODUCT_VERSION", "").ToString();
                    }
                    return productVersion;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            else
            {
                return productVersion;
            }
        }

        /// <summary>
        /// Treats the application as ClickOnce-deployed when the local path of the executing
        /// assembly contains "&lt;LocalApplicationData&gt;\Apps". The test is an ordinal,
        /// case-sensitive substring match, and any error counts as not deployed.
        /// </summary>
        internal static bool IsClickOnceDeployed()
        {
            try
            {
                string assemblyFilePath = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath;
                string folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Apps");
                if (assemblyFilePath.Contains(folderPath))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Two-step lookup. It reads an installer key name from the per-user ClickOnce key, then
        /// reads DisplayVersion from the uninstall subkey with that name. Any missing key or value
        /// returns an empty string.
        /// </summary>
        internal static string GetBAClickOnceVersion()
        {
            string version = string.Empty;
            try
            {
                RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software\\WELTADOR\\WeltadorBusinessAnalytics\\ClickOnce");
                if (regKey == null)
                {
                    return version;
                }
                string installerKey = (string)regKey.GetValue("BAClickOnceInstallerKey");
                if (string.IsNullOrEmpty(installerKey))
                {
                    return version;
                }
                RegistryKey uninstallParent = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall");
                if (uninstallParent == null)
                {
                    return version;
                }
                // If the named subkey does not exist, OpenSubKey returns null. The following
                // GetValue then throws, and the catch returns an empty string.
                version = (string)uninstallParent.OpenSubKey(installerKey, false).GetValue("DisplayVersion");
                return version;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
