namespace Weltador.Application.Br.Bres.Ooxml.OoxmlAddin
{
    #region Using declarations

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Weltador.Application.Br.Core;
    using Weltador.Application.Br.Core.ContainerObjects;
    using Weltador.Application.Br.Core.DesignModel.DataStructures;
    using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
    using Weltador.Application.Br.Core.Interfaces;
    using Weltador.Application.Br.Core.Operations;
    using Weltador.Application.Br.Core.UiHelpers;
    using Weltador.Application.Br.ExcelInterface;
    using Weltador.Application.Br.ExcelInterface.Ooxml;
    using Weltador.Application.Br.Util;
    using Core.Enumerations;
    using DocumentFormat.OpenXml.Packaging;
    using DocumentFormat.OpenXml.Spreadsheet;
    using System.Linq;
    using Properties;

    #endregion

    /// <summary>
    /// Class that will hold the implementation of the operations that the BR engine will have
    /// </summary>
    public class ReportLoaderOperations : IReportLoaderOperations
    {
        #region Private Fields

        /// <summary>
        /// Holds the Excel application instance
        /// </summary>
        private IExcelApplication application;

        /// <summary>
        /// Holds the Excel Workbook instance
        /// </summary>
        private IExcelWorkbook workbook;

        /// <summary>
        /// Holds the file path of the report
        /// </summary>
        private string path;

        #endregion

        #region Public Fields
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="application">AddIn to Excel</param>
        /// <param name="workbook">WELTADOR Business Report Excel Workbook</param>
        public ReportLoaderOperations(IExcelApplication application, Workbook mainWorkBook, string path)
        {
            this.workbook = new ExcelWorkbook(mainWorkBook);
            this.application = application;
            this.path = path;
        }
        #endregion

        #region IReportLoaderOperations Members

        /// <summary>
        /// Pre process the worksheets that are designated from the Excel 
        /// </summary>
        public void PreProcessFixedSheets()
        {
        }

        /// <summary>
        /// Property to hold and retrieve the IBR design workbook instance
        /// </summary>
        public IExcelWorkbook Workbook
        {
            get
            {
                return this.workbook;
            }
        }

        /// <summary>
        /// Property to hold and retrieve the IBR OOXML excel application
        /// </summary>
        public IExcelApplication Application
        {
            get
            {
                return this.application;
            }
        }

        /// <summary>
        /// Initialize Context
        /// </summary>
        public void InitContext()
        {
            //Needs to be in this order
            BrExecutionContext.SetFactory(typeof(IExcelFactory), new ExcelFactory(this));
            // Factories are registered before the context objects and before InitContext, which
            // relies on them.
            BrExecutionContext.SetFactory(typeof(IBrSystemConfigurationFactory), new BrSystemConfigurationFactory());
            BrExecutionContext.SetContextObject(typeof(IParameterUtil), new ParameterUtil());
            BrExecutionContext.SetContextObject(typeof(IReportLoaderOperations), this);
            BrExecutionContext.SetContextObject(typeof(IErrorCallback), new ErrorCallback());
            BrExecutionContext.SetParameterUtil(new ParameterUtil());
            BrExecutionContext.InitContext();
            // Must follow InitContext so the design template exists when the workbook is attached.
            BrDesignTemplate.Instance.ReportBook.ExecWb = this.Workbook;

            LoadTranslations();
        }

        /// <summary>
        /// Releases the memory 
        /// </summary>
        public void ReleaseMemory()
        {
            // Releases the engine state first, then drops this object's references; it cannot be
            // used after this.
            BrDesignTemplate.Instance.ReportBook.ReleaseMemory();
            BrSystemTemplate.Instance.ReleaseMemory();
            BrExecutionContext.Context.ReleaseMemory();

            this.application.ReleaseMemory();
            this.workbook = null;
            this.application = null;
            this.path = null;
        }

        /// <summary>
        /// Removes all contexts
        /// </summary>
        public void RemoveAllContexts()
        {
            BrExecutionContext.RemoveAllFactories();
            BrExecutionContext.RemoveContextObjects();
        }

        public static void LoadTranslations()
        {
            var properties = typeof(global::Weltador.Application.Br.Bres.Ooxml.OoxmlAddin.Properties.Resources);

            var translations = new Dictionary<string, string>();

            // Resource strings are static non-public properties of the generated Resources class;
            // each name becomes a key, and non-string resources are skipped.
            foreach (var property in properties.GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
            {
                var value = property.GetValue(null);
                if (value is string)
                {
                    translations.Add(property.Name, value as string);
                }
            }

            Translations.TranslationValues = translations;

            // Set Translations Utility
            Translations.Instance.Utilities = new TranslateHelper();
        }
        /// <summary>
        /// If structure rapeaters are defined for tables in the report, then the caches will be returned by embedded WS function in design mode
        /// In that case we need to set a flag so, GetDSRDCached will not be called again
        /// </summary>
        /// <returns>Returns a boolean if the Dsrd was cached</returns>
        public bool ConstructDsrd()
        {
            // Logging
            ReportTimer.Instance.Start("Building DSRD from Serialized Data ", "LogRender");
            // These are the sheet limits of the .xlsx format: 1048576 rows and 16384 columns.
            BrDesignTemplate.Instance.ReportBook.MaxRows = BrSystemTemplate.maxRows;
            BrDesignTemplate.Instance.ReportBook.MaxColumns = BrSystemTemplate.maxColumns;
            StringBuilder dsrdString = new StringBuilder();
            WorkbookPart workbookPart = (this.workbook.ContextObject as DocumentFormat.OpenXml.Spreadsheet.Workbook).WorkbookPart;
            IEnumerable<Sheet> sheets = workbookPart.Workbook.Descendants<Sheet>();

            // Load Dsrd from .dsrd file
            var fileName = Path.GetFileNameWithoutExtension(this.workbook.Name);
            string dsrdFilePath = Path.Combine(this.path, fileName + ".dsrd");
            string dsrdFilePathCompressed = dsrdFilePath + ".gz";
            // A side file next to the workbook takes priority over the hidden sheet; only the gzip
            // form is read, and a lone uncompressed .dsrd file throws.
            if (File.Exists(dsrdFilePath) || File.Exists(dsrdFilePathCompressed))
            {
                if (File.Exists(dsrdFilePathCompressed))
                {
                    // The compressed file is decompressed over the plain .dsrd path before
                    // parsing.
                    FileProcessor.ReadDecompressAndWrite(dsrdFilePathCompressed, dsrdFilePath);
                    BrExecutionTemplate.Instance.DsrdCache = ((IDsrdUtil)BrExecutionContext.GetContextObject(typeof(IDsrdUtil))).CreateDsrd(dsrdFilePath);
                }
                else
                {
                    throw new NotSupportedException("Only compressed result sets are supported.");
                }
                BrStateUtil.DsrdCached = true;
                BrStateUtil.RenderedThroughBars = true;
                // Returns false even when the cache was loaded, because true is kept for the
                // hidden-sheet path.
                return false;
            }

            // Load Dsrd from excel
            foreach (Sheet sheet in sheets)
            {
                // The cache lives in a sheet named exactly "_DSRD__"; Name may be null, so the
                // value is read null-safely.
                if ("_DSRD__".Equals(sheet.Name?.Value))
                {
                    foreach (SheetData sheetData in ((WorksheetPart)workbookPart.GetPartById(sheet.Id)).Worksheet.Elements<SheetData>())
                    {
                        IEnumerable<Row> rows = sheetData.Descendants<Row>();
                        // A single cell with no text or with the marker "ReportRenderd" means
                        // there is no cache to restore.
                        if (rows.Count() == 1)
                        {
                            foreach (Row row in rows)
                            {
                                IEnumerable<Cell> cells = row.Descendants<Cell>();
                                if (cells.Count() == 1)
                                {
                                    foreach (Cell cell in cells)
                                    {
                                        if (cell.CellValue?.Text == null)
                                        {
                                            BrStateUtil.DsrdCached = false;
                                            return false;
                                        }

                                        if (cell.CellValue.Text == "ReportRenderd")
                                        {
                                            BrStateUtil.ReportRendered = true;
                                            BrStateUtil.DsrdCached = false;
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                        // The base64 payload may be split over many cells; they are joined in row
                        // and cell order before decoding.
                        foreach (Row row in rows)
                        {
                            foreach (Cell cell in row.Descendants<Cell>())
                            {
                                
                                dsrdString.Append(cell.CellValue.Text);
                            }
                        }
                        // WELTADOR BA Report Designer 1.3.0 and 1.4.0 version has different ways of passing the DSRD.
                        byte[] cachedbytes = Convert.FromBase64String(dsrdString.ToString()); //NOTE: ConvertFromBase64String can either return a zipped byte array or an xml byte array
                        if (FileProcessor.IsGZip(cachedbytes))
                        {
                            dsrdFilePath = Path.GetTempFileName();
                            FileProcessor.DecompressAndWrite(cachedbytes, dsrdFilePath);
                            BrExecutionTemplate.Instance.DsrdCache = ((IDsrdUtil)BrExecutionContext.GetContextObject(typeof(IDsrdUtil))).CreateDsrd(dsrdFilePath);
                            BrStateUtil.DsrdCached = true;
                            ReportTimer.Instance.ReportTime();
                            return true;
                        }
                        else
                        {
                            // Plain XML payloads are rejected; only gzip data is accepted.
                            throw new NotSupportedException("Only compressed result sets are supported.");
                        }
                    }
                }
            }
            ReportTimer.Instance.ReportTime();
            return false;
        }

        /// <summary>
        /// Load the workbook file
        /// </summary>
        /// <returns></returns>
        public bool LoadReportOOXML()
        {
            // As the OOXML Add-In has it's own event for on workbook load. We make sure that we call the worksheet init only once.
            this.InitContext();
            // Protection is migrated and removed before the cache is read and the report loaded,
            // then restored after the sheets are updated.
            ProtectionUtil.MigrateToNewProtectionFramework(this.Workbook);
            ProtectionUtil.WorkbookUnprotect(this.Workbook);
            ConstructDsrd();

            if (BrStateUtil.RenderedThroughBars)
            {
                ReportTimer.Instance.Initialize(true);
            }

            BrDesignTemplate.Instance.Initialize(this.Application, this.Workbook);
            BrDesignTemplate.Instance.LoadReport(null, false);
            BrDesignTemplate.Instance.UpdateSheets();
            // A published template is kept in execute mode. Published before any run, its design
            // sheets are shown (no hidden twins): it is run as from design mode, as the workbook
            // client runs an ordered one. Published after a run, the design is in the hidden twins
            // and it runs in execute mode.
            if (BrSystemTemplate.Instance.Mode == ReportMode.Execute && BrDesignTemplate.Instance.ReportBook.ReportSheets.All(s => this.Workbook.GetExcelSheet(s.HiddenSheetName) == null))
            {
                BrSystemTemplate.Instance.Mode = ReportMode.Design;
            }

            ProtectionUtil.WorkbookProtect(this.Workbook);
            BrExecutionTemplate.Instance.ExecuteReportOnLoad(null, this);
            // Only the side-file path sets RenderedThroughBars, so saving and restoring happen
            // only then.
            if (BrStateUtil.RenderedThroughBars)
            {
                BrDesignTemplate.Instance.SaveReport(null);
                BrExecutionTemplate.Instance.RestoreFromBackedUpSheetForDynamicStructures();
                if (BrSystemTemplate.Instance.RemoveBaConnection)
                {
                    BrSystemTemplate.Instance.ExcelApplication.RemoveBaConnection();
                }
            }

            return true;
        }

        /// <summary>
        /// Gets all the logs that were preserved during the execution
        /// </summary>
        /// <returns></returns>
        public List<string[]> GetReportLogs()
        {
            return ReportTimer.Instance.List();
        }

        /// <summary>
        /// Creates the Dsrd using the fileName provided.
        /// </summary>
        /// <param name="fileName">File name containing the DSRD xml</param>
        /// <returns>The generated Dsrd</returns>
        public Dsrd DsrdUtilCreateDsrd(string fileName)
        {
            return ((IDsrdUtil)BrExecutionContext.GetContextObject(typeof(IDsrdUtil))).CreateDsrd(fileName);
        }

        public void AutoGenerateStructureRepeaters(Dsrd dsrdLocal)
        {
        }

        public void PostProcessFixedSheets()
        {
        }

        #endregion
    }
}
