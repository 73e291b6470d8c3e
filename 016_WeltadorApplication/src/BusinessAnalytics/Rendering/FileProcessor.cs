/*
 * Prepares workbook files for the analytics client. It reads the installed client version from the
 * registry and caches it, runs an external upgrade launcher on a file, attaches a VSTO
 * customization through ServerDocument, and rewrites add-in formulas in a workbook's cells. The
 * launcher, the .vsto manifest and the add-in DLL are all looked up in the parent directory of the
 * path held in the environment variable named by WELTADOR_BA_HOME. Each internal entry point
 * reports failure as false or an empty string instead of throwing. The exception is UpgradeReport,
 * which lets an exception from starting the process reach the caller.
 */
using System;
using System.IO;
using Microsoft.VisualStudio.Tools.Applications;
using System.Collections.Generic;
using System.Diagnostics;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Weltador.Application.BusinessAnalytics.Rendering
{   
    /// <summary>
    /// Handles information about Excel customization registration
    /// </summary>
    internal static class FileProcessor
    {
        /// <summary>
        /// Solution identifier passed to ServerDocument.AddCustomization for every customization
        /// this class attaches.
        /// </summary>
        static readonly Guid SolutionID = new Guid("5c725371-594a-4917-a85d-314b1921bf18");
        /// <summary>
        /// Cache for GetBAClientVersion. It stays null until a non-empty version is read, so an
        /// empty or failed result is looked up again on the next call.
        /// </summary>
        private static string productVersion;
        /// <summary>
        /// Name of the environment variable whose value's parent directory holds the upgrade
        /// launcher, the .vsto manifest and the add-in DLL.
        /// </summary>
        private const string WELTADOR_BA_HOME = "WELTADOR_BUSINESS_ANALYTICS_HOME";
        /// <summary>
        /// Sheet names that RepairFormula skips, matched exactly and case-sensitively against each
        /// sheet's name.
        /// </summary>
        private static readonly List<string> ExcludingWorkSheetList = new List<string>(){ "_DesignSerializedSheet_", "TemporaryPivotSheet", "_DSRD__" };

        #region Client version property
        /// <summary>
        /// Custom document property name under which OpenXmlFileProcessor stores the client
        /// version.
        /// </summary>
        internal const string BA_CLIENT_VER_PARAM = "WELTADOR BA Client Version";
        #endregion

        #region Add-in formula names
        /// <summary>
        /// Each fully qualified prefix is paired with the short form that RepairFormula writes in
        /// its place. The trailing parenthesis and quote keep the IFSREPITEM prefix from matching
        /// inside IFSREPITEMABS.
        /// </summary>
        private const string BaWeltadorFormulaWithProgId = "IFSREPORT.FORMULA.IFSREPITEM(\"";
        private const string BaWeltadorFormula = "IFSREPITEM(\"";

        private const string BaWeltadorAbsFormulaWithProgId = "IFSREPORT.FORMULA.IFSREPITEMABS(\"";
        private const string BaWeltadorAbsFormula = "IFSREPITEMABS(\"";

        private const string BaWeltadorParameterFormulaWithProgId = "IFSREPORT.FORMULA.IFSREPPARAM(\"";
        private const string BaWeltadorParameterFormula = "IFSREPPARAM(\"";
        #endregion

        /// <summary>
        /// Reads PRODUCT_VERSION from the product key. It returns an empty string when neither
        /// registry location has the key, when the value is missing, or when access throws.
        /// </summary>
        internal static string GetBAClientVersion()
        {
            if (string.IsNullOrEmpty(productVersion))
            {
                try
                {
                    // The ?? tries the Wow6432Node path only when the first OpenSubKey returns
                    // null.
                    using(Microsoft.Win32.RegistryKey rKey = (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\WELTADOR\WeltadorBusinessAnalytics\Product") ?? Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\WELTADOR\WeltadorBusinessAnalytics\Product")))
                    {
                        if (rKey == null)
                        {
                            return string.Empty;
                        }

                        productVersion = rKey.GetValue("PRODUCT_VERSION", "").ToString();
                        return productVersion;
                    }
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }

            return productVersion;
        }

        #region Report upgrade
        /// <summary>
        /// Runs the upgrade launcher with the quoted report path as its only argument. It returns
        /// true only if the launcher exists and exits within 5000 ms; a missing launcher or a
        /// slower run returns false.
        /// </summary>
        internal static bool UpgradeReport(string fullPath)
		{
			//Checking for reportupgradeutilitylauncher

			string reportVersionUpgradeUtilPath = GetReportUpgradeUtilPath();
			if(reportVersionUpgradeUtilPath != null && new FileInfo(reportVersionUpgradeUtilPath).Exists)
			{
				Process process = null;
				try
				{
					// The surrounding quotes keep a path containing spaces as a single argument.
					process = Process.Start(reportVersionUpgradeUtilPath, "\"" + fullPath + "\"");
					if(process != null && process.WaitForExit(5000))
					{
						return true;
					}
				}
				finally
				{
					if (process != null)
					{
						// Close releases the process handle only, so a launcher still running
						// after the timeout keeps running.
						process.Close();
					}
				}
			}

			return false;
		}

		private static string GetReportUpgradeUtilPath()
		{
			try
			{
				// Example: a variable value of C:\BA\bin gives C:\BA, so the launcher is looked
				// for at C:\BA\BAReportUpgradeUtilityLauncher.exe. An unset variable makes
				// Path.Combine throw, and the method returns null.
				string instLoc = System.IO.Path.GetDirectoryName(Environment.GetEnvironmentVariable(WELTADOR_BA_HOME));
				string reportVerUpgradeUtilPath = System.IO.Path.Combine(instLoc, "BAReportUpgradeUtilityLauncher.exe");
				if (new System.IO.FileInfo(reportVerUpgradeUtilPath).Exists)
				{
					return reportVerUpgradeUtilPath;
				}

				return null;
			}
			catch (Exception)
			{
				return null;
			}
		}
        #endregion

        #region Workbook customization
        /// <summary>
        /// Attaches the customization only when both the .vsto manifest and the add-in DLL are
        /// found. It clears the file's read-only flag for the write, because AddCustomization
        /// modifies the document. Returns false if either file is missing or anything throws.
        /// </summary>
        internal static bool AddBACustomization(string fullName, string codeBaseVer)
		{
			try
			{
				Uri codeBaseEnv = GetCodeBaseEnv(codeBaseVer);
				if (codeBaseEnv != null)
				{
					string assemblyLoc = GetAssemblyLocation(codeBaseVer);
					if (assemblyLoc != null)
					{
						FileInfo fileInfo = new FileInfo(fullName);
						// The original flag is kept so it can be put back once AddCustomization
						// has finished.
						bool readOnly = fileInfo.IsReadOnly;
						fileInfo.IsReadOnly = false;

						string[] msg;
						ServerDocument.AddCustomization(fullName, assemblyLoc, SolutionID, codeBaseEnv, true, out msg);

						fileInfo.IsReadOnly = readOnly;
						return true;
					}

					return false;
				}

				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the .vsto manifest path as an absolute Uri for AddCustomization, or null when
		/// the file is absent or the lookup throws.
		/// </summary>
		private static Uri GetCodeBaseEnv(string baClientVer)
		{
			try
			{
				string instLoc = System.IO.Path.GetDirectoryName(Environment.GetEnvironmentVariable(WELTADOR_BA_HOME));
				string baClickOnceLoc = System.IO.Path.Combine(instLoc, "Weltador.Application.BusinessAnalytics.vsto");
				if (new System.IO.FileInfo(baClickOnceLoc).Exists)
				{
					return new Uri(baClickOnceLoc);
				}

				return null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the add-in DLL path, or null when the file is absent or the lookup throws.
		/// </summary>
		private static string GetAssemblyLocation(string baClientVer)
		{
			try
			{
				string instLoc = System.IO.Path.GetDirectoryName(Environment.GetEnvironmentVariable(WELTADOR_BA_HOME));
				string baDllLoc = System.IO.Path.Combine(instLoc, "Weltador.Application.BusinessAnalytics.dll");
				if (new System.IO.FileInfo(baDllLoc).Exists)
				{
					return baDllLoc;
				}

				return null;
			}
			catch (Exception)
			{
				return null;
			}
		}
        #endregion

        #region Formula repair
        /// <summary>
        /// Opens the workbook for editing and strips the IFSREPORT.FORMULA. qualifier from the
        /// three add-in functions in the cell formulas of every non-excluded worksheet. For
        /// example, IFSREPORT.FORMULA.IFSREPITEMABS("x") becomes IFSREPITEMABS("x"). Returns false
        /// if opening, reading or saving throws, including when a sheet has no name.
        /// </summary>
        internal static bool RepairFormula(string fullName)
        {
            try
            {
                using (SpreadsheetDocument document = SpreadsheetDocument.Open(fullName, true))
                {
                    WorkbookPart book = document.WorkbookPart;
                    Workbook workbook = book.Workbook;

                    foreach (Sheet sheet in workbook.Descendants<Sheet>())
                    {
                        if (!ExcludingWorkSheetList.Contains(sheet.Name.Value))
                        {
                            // A sheet whose part is not a WorksheetPart, such as a chart sheet, is
                            // left untouched.
                            Object part = book.GetPartById(sheet.Id);

                            if (part is WorksheetPart)
                            {
                                foreach (Cell cell in (part as WorksheetPart).Worksheet.Descendants<Cell>())
                                {
                                    if (cell.CellFormula != null)
                                    {
                                        // The three replacements are independent. A formula that
                                        // uses several of the functions gets all of them
                                        // shortened, each occurrence through Replace.
                                        if (cell.CellFormula.Text.Contains(BaWeltadorFormulaWithProgId))
                                        {
                                            cell.CellFormula.Text = cell.CellFormula.Text.Replace(BaWeltadorFormulaWithProgId, BaWeltadorFormula);
                                        }

                                        if (cell.CellFormula.Text.Contains(BaWeltadorAbsFormulaWithProgId))
                                        {
                                            cell.CellFormula.Text = cell.CellFormula.Text.Replace(BaWeltadorAbsFormulaWithProgId, BaWeltadorAbsFormula);
                                        }

                                        if (cell.CellFormula.Text.Contains(BaWeltadorParameterFormulaWithProgId))
                                        {
                                            cell.CellFormula.Text = cell.CellFormula.Text.Replace(BaWeltadorParameterFormulaWithProgId, BaWeltadorParameterFormula);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // This saves the workbook part itself. The edited worksheet DOMs are written
                    // out when the document is closed.
                    workbook.Save();

                    document.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
