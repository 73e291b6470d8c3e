/*
 * Writes drill-down detail results onto a new worksheet, attaches row links built from fact map
 * URL templates, and checks a report's fact maps against the set the user has kept.
 * PrintDetailValues turns each result set into a header row plus value rows. It gathers the fact
 * maps of its fact columns so GetCellUrlText and SetUrlQueryValue can fill key placeholders in row
 * URLs. ValidateUsedFactMaps refills the shared UsedFactMapCollection from criteria, report sheets
 * and parameters, then lists used fact maps missing from the checked set. It also lists, through
 * CheckDimensionInSelectedFactMaps, collected dimensions that no checked fact map holds. The
 * static constructor gives the controller's shared static state its starting values.
 */
#region File Description

using System;
using System.Deployment.Application;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.IO;

using Microsoft.Office.Interop.Excel;

using Weltador.Application.ExcelReporter.CommonControls;

using Weltador.Application.Br.Authenticator;
using Weltador.Application.Br.Authenticator.Interactive;

using Weltador.Application.Br.Authorizer;

using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.ExecutionModel;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core;
using ExcelInterface = Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Server;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core.DesignModel.DesignElements;

using Microsoft.OData.Client;

#endregion

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    public partial class ReportController
    {
        #region Private Static Methods

        /// <summary>
        /// Builds one detail sheet from dsrd. itemNameList supplies the header captions by column
        /// index, so it needs at least as many entries as any result set has result items. Excel
        /// screen updating and automatic calculation are switched off for the writes and switched
        /// back on after the last result set.
        /// </summary>
        private static void PrintDetailValues(Dsrd dsrd, IReportSheet reportSheet, ArrayList itemNameList)
        {
            ReportController.Application.ScreenUpdating = false;
            ReportController.Application.Calculation = XlCalculation.xlCalculationManual;

            // Passing Type.Missing for every argument adds a single worksheet at Excel's default
            // position.
            Worksheet detailSheet = (Worksheet)ExecWb.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);

            // The explanation sheet collects the row URL items added below; linking it to
            // reportSheet ties the detail sheet to the sheet it came from.
            ExplanationSheet details = BrExecutionTemplate.Instance.GetExplanationSheet(new ExcelInterface.Vsto.ExcelWorksheet(detailSheet));
            details.ReportSheet = reportSheet;

            detailSheet.Name = BrExecutionTemplate.Instance.GetNewDetailSheetName(reportSheet);

            string itemId = null;

            // Every result set's block is written into the same detail sheet, anchored at cell A1.
            foreach (DsrdResultSet dsrdResultSet in dsrd.ResultSets)
            {
                // The array holds one header row plus one row per result row of this result set.
                object[,] detailCellValues = new object[dsrdResultSet.ResultRows.Count + 1, dsrdResultSet.ResultItems.Count];
                // row is a 0-based array index; after both loops it equals the number of filled
                // rows, which is then reused as the 1-based last sheet row. With 3 result rows it
                // ends at 4, so the range is A1 to row 4.
                int row = 0;
                int col = 0;

                // Holds each distinct fact map behind this result set's fact columns; Contains
                // keeps a map from being added twice when several columns share it.
                ArrayList factMaps = new ArrayList();

                foreach (DsrdResultItem dsrdResultItem in dsrdResultSet.ResultItems)
                {
                    // An empty DimensionItemId marks a fact column, resolved through its
                    // FactItemId. The cast assumes the metadata item is a FactItem.
                    if (String.IsNullOrEmpty(dsrdResultItem.DimensionItemId))
                    {
                        itemId = dsrdResultItem.FactItemId;

                        MetaDataItem item = BrSystemTemplate.Instance.GetMetaDataItem(itemId);

                        if (((FactItem)item).IsFact)
                        {
                            FactMap factMap = ((FactItem)item).GetFactMap();

                            if (!factMaps.Contains(factMap))
                            {
                                factMaps.Add(factMap);
                            }
                        }
                    }
                    else
                    {
                        itemId = dsrdResultItem.DimensionItemId;
                    }

                    // Header captions are taken by position, so column order in itemNameList must
                    // match ResultItems.
                    detailCellValues[row, col] = itemNameList[col];
                    col++;
                }

                // Moves past the header row before the values are written.
                row++;

                foreach (DsrdResultRow dsrdResultRow in dsrdResultSet.ResultRows)
                {
                    // Values are placed by position, so the nth value of a row lands under the nth
                    // result item.
                    col = 0;

                    foreach (DsrdResultValue cellValue in dsrdResultRow.ResultValues)
                    {
                        // A null value leaves the array cell null, which Excel shows as an empty
                        // cell.
                        if (cellValue.Value != null)
                        {
                            detailCellValues[row, col] = cellValue.Value;
                        }

                        col++;
                    }

                    string rowUrlText;

                    // Each row-type URL of each collected fact map may add one link for this row.
                    // The UrlItem gets the array index, one less than the sheet row holding the
                    // values (first data row: index 1, sheet row 2).
                    foreach (FactMap factMap in factMaps)
                    {
                        foreach (Url urlItem in factMap.Urls)
                        {
                            if (urlItem.Type.Equals(UrlType.Row))
                            {
                                // A null result means the address was empty or a key item was
                                // missing, so no link is added for this URL.
                                rowUrlText = GetCellUrlText(dsrdResultSet.ResultItems, dsrdResultRow.ResultValues, urlItem);

                                if (rowUrlText != null)
                                {
                                    UrlItem rowItem = new UrlItem(row);
                                    rowItem.UrlData = rowUrlText;
                                    rowItem.UrlName = urlItem.Caption;
                                    rowItem.UrlEnabled = true;

                                    details.UrlItems.AddItem(rowItem);
                                }
                            }
                        }
                    }

                    row++;
                }

                // col holds the column count: it is set by the last data row, or by the header
                // loop when there are no rows. With 4 result items the header range is A1:D1.
                dynamic detailSheetHeader = detailSheet.Range[detailSheet.Cells[1, 1], detailSheet.Cells[1, col]];

                detailSheetHeader.Font.Bold = true;
                detailSheetHeader.Font.ColorIndex = 5;

                Range detailRange = detailSheet.Range[detailSheet.Cells[1, 1], detailSheet.Cells[row, col]];
                // One Value2 assignment writes the whole 2-D array; the range is sized row by col
                // to match it.
                detailRange.Value2 = detailCellValues;
                detailRange.Columns.AutoFit();

                factMaps.Clear();
            }

            // Restores the Excel settings turned off at the start of the method.
            ReportController.Application.ScreenUpdating = true;
            ReportController.Application.Calculation = XlCalculation.xlCalculationAutomatic;
        }

        /// <summary>
        /// Replaces each key item placeholder in the URL address with the row's value for that
        /// item. Returns null when the address is null or empty, or when any key item matches no
        /// result item. Example with items A, B, C and key B: columnValueOffset reaches 2 at B,
        /// then the value walk substitutes the value whose rowValueOffset is also 2.
        /// </summary>
        private static string GetCellUrlText(List<DsrdResultItem> dsrdResultItems, List<DsrdResultValue> dsrdResultRow, Url mapUrl)
        {
            string urlString = mapUrl.Address;

            if (urlString == null || urlString == "")
            {
                return null;
            }

            string value;
            string itemId;
            bool valueFound;
            // Both 1-based counters are declared before the key loop and keep counting across
            // keys.
            int rowValueOffset = 1;
            int columnValueOffset = 1;

            foreach (string field in mapUrl.KeyItems)
            {
                valueFound = false;

                foreach (DsrdResultItem queryItem in dsrdResultItems)
                {
                    if (String.IsNullOrEmpty(queryItem.DimensionItemId))
                    {
                        itemId = queryItem.FactItemId;
                    }
                    else
                    {
                        itemId = queryItem.DimensionItemId;
                    }

                    // The dimension id is compared when present, otherwise the fact id, mirroring
                    // how PrintDetailValues identifies columns.
                    if (field == itemId)
                    {
                        valueFound = true;

                        foreach (DsrdResultValue cellValue in dsrdResultRow)
                        {
                            if (columnValueOffset == rowValueOffset)
                            {
                                value = cellValue.Value;
                                urlString = SetUrlQueryValue(urlString, field, value);
                            }

                            rowValueOffset++;
                        }
                    }

                    columnValueOffset++;
                }

                // One unmatched key abandons the whole URL rather than leaving a placeholder
                // unfilled.
                if (!valueFound)
                {
                    return null;
                }
            }

            return urlString;
        }

        /// <summary>
        /// The placeholder has the form IFSREPITEM("id") and every occurrence is replaced. With a
        /// null value, String.Replace removes the occurrences.
        /// </summary>
        private static string SetUrlQueryValue(string urlString, string metaDataItemId, string metaDataItemValue)
        {
            string replaceString = "IFSREPITEM(\"" + metaDataItemId + "\")";
            urlString = urlString.Replace(replaceString, metaDataItemValue);

            return urlString;
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Delegates to DesignPane, which starts null and must be assigned before this call.
        /// </summary>
        public static void ShowUsedFactMaps()
        {
            DesignPane.LoadFactMaps();
        }

        /// <summary>
        /// Stores the id in CurrentFactMapId before updating the pane's selection.
        /// </summary>
        public static void SetSelectedFactMap(string factMapId)
        {
            CurrentFactMapId = factMapId;
            DesignPane.SetSelectedFactMap(factMapId);
        }

        /// <summary>
        /// Fact-item parameters mark their fact map, taken as the grandparent of the metadata item,
        /// with "Parameter". The indexer overwrites any earlier marker, such as "DrillDownItem",
        /// for that map. Dimension-item parameters add their metadata item to dimensionList once,
        /// skipping failed lookups.
        /// </summary>
        private static void ScanForFactMapsInParameters(Hashtable usedFactMaps, ArrayList dimensionList, List<ReportParameter> paramCollection)
        {
            MetaDataItem item;
            string factMapId;

            foreach (ReportParameter param in paramCollection)
            {
                if (param.ParameterType == ReportParameterType.FactItem && param.FactItemId != null)
                {
                    item = BrSystemTemplate.Instance.GetMetaDataItem(param.FactItemId);
                    factMapId = item.Parent.Parent.Id;
                    usedFactMaps[factMapId] = "Parameter";
                }
                else if (param.ParameterType == ReportParameterType.DimensionItem && param.DimensionItemId != null)
                {
                    item = BrSystemTemplate.Instance.GetMetaDataItem(param.DimensionItemId);

                    if (item != null && !dimensionList.Contains(item))
                    {
                        dimensionList.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Returns error lines for the user; an empty list means every used fact map and dimension
        /// is covered by checkedFactMaps. The scans run in order over criteria, report sheets and
        /// parameters, all filling UsedFactMapCollection and unCheckedList.
        /// </summary>
        public static ArrayList ValidateUsedFactMaps(ArrayList checkedFactMaps)
        {
            ArrayList unCheckedList = new ArrayList();
            ArrayList errorList = new ArrayList();

            // The collection is static and shared, so without clearing it, entries from an earlier
            // validation would still be counted.
            UsedFactMapCollection.Clear();

            DesignTemplate.ScanForDisplayItems(false);

            IReportGenerationUtil reportGenerartionUtil = (IReportGenerationUtil)BrExecutionContext.GetContextObject(typeof(IReportGenerationUtil));

            reportGenerartionUtil.ScanForFactMapsInCriteria(UsedFactMapCollection, unCheckedList, ReportBook.ReportCriterias, false, null, null);

            foreach (IReportSheet reportSheet in ReportBook.ReportSheets)
            {
                reportSheet.AddUsedFactMaps(UsedFactMapCollection, ref unCheckedList);
            }

            ScanForFactMapsInParameters(UsedFactMapCollection, unCheckedList, BrExecutionContext.ParameterUtil.AllParameters);

            int errorCount = 0;
            bool isFirst = true;

            // The header message is added once, before the first error, and numbering continues
            // across both branches.
            foreach (string key in UsedFactMapCollection.Keys)
            {
                if (!checkedFactMaps.Contains(key))
                {
                    // Entries marked "DrillDownItem" count as errors only when their fact map no
                    // longer resolves; every other unchecked entry is an error.
                    if (UsedFactMapCollection[key].ToString().Equals("DrillDownItem"))
                    {
                        if (BrSystemTemplate.Instance.GetFactMap(key) == null)
                        {
                            errorCount++;

                            if (isFirst)
                            {
                                isFirst = false;
                                errorList.Add(Properties.Resources.MSGCONFSRCNAVCANNOTREMOVEDS);
                            }
                            errorList.Add(String.Format("\t{0}. {1}", errorCount.ToString(), GetDataSourceFactMapId(key).ItemName));
                        }
                    }
                    else
                    {
                        errorCount++;

                        if (isFirst)
                        {
                            isFirst = false;
                            errorList.Add(Properties.Resources.MSGCONFSRCNAVCANNOTREMOVEDS);
                        }
                        errorList.Add(String.Format("\t{0}.{1}", errorCount.ToString(), GetDataSourceFactMapId(key).ItemName));
                    }
                }
            }

            // unCheckedList holds the dimension items found by the scans; they are checked only
            // when any were found.
            if (unCheckedList.Count > 0)
            {
                CheckDimensionInSelectedFactMaps(unCheckedList, checkedFactMaps, errorList);
            }

            return errorList;
        }

        /// <summary>
        /// A dimension passes if it is a connected DimensionItem or any checked fact map contains
        /// its id; otherwise it is listed by ItemName. Numbering restarts at 1, and the leading
        /// newline on the header sets these lines apart from the fact map errors.
        /// </summary>
        private static void CheckDimensionInSelectedFactMaps(ArrayList dimList, ArrayList checkedFactMaps, ArrayList erorrList)
        {
            bool isFirst = true;
            int errorCount = 0;

            foreach (MetaDataItem dim in dimList)
            {
                bool found = false;

                if (dim is DimensionItem && ((DimensionItem)dim).IsConnectedItem)
                {
                    found = true;
                }

                foreach (string factMap in checkedFactMaps)
                {
                    // Each id in checkedFactMaps is expected to resolve to a fact map, because the
                    // result is used directly.
                    if (BrSystemTemplate.Instance.GetFactMap(factMap).GetItem(dim.Id) != null)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    errorCount++;

                    if (isFirst)
                    {
                        isFirst = false;
                        erorrList.Add("\n" + Properties.Resources.MSGDATASOURCENOTFOUND);
                    }
                    erorrList.Add(String.Format("\t{0}. {1}", errorCount.ToString(), dim.ItemName));
                }
            }
        }

        #endregion

        #region Static Constructor

        /// <summary>
        /// Runs once before the class is first used. Most references start null, so Application,
        /// DesignPane and MainCtrl must be assigned before the methods above use them.
        /// ShowShortcutMenu comes from the application setting, defaulting to false.
        /// </summary>
        static ReportController()
        {
            ServerExecutionFinished = false;
            TokenId = string.Empty;
            ProgressDialog = null;
            LastControl = default(LocationType);
            LastTabIndex = -1;
            PreviousCursor = XlMousePointer.xlDefault;
            UsedFactMapCollection = new Hashtable();
            TimeStamp = "";
            LovLocation = new Location();
            MainCtrl = null;
            DesignPane = null;
            Application = null;
            ConnectionDetails = "";
            CurrentFactMapId = null;
            ValidateOnLoad = false;
            ReExecuteCurrentReport = false;
            SheetSelection = false;
            SelectedSheets = new Hashtable();
            IsCopyWritebackCellsOnly = true;
            ExternalBook = string.Empty;
            OpenedTemplateId = string.Empty;
            ReSaveTemplateId = string.Empty;
            RePublishTemplateId = string.Empty;
            RevisionComment = string.Empty;
            ErrorString = string.Empty;
            LoadReportInDesignMode = false;
            IsReportMode = false;
            SystemParameterControllerObject = new SystemParameterController();
            PreviousParameters = new Dictionary<string, string>();
            ReportModeChartSeries = new Hashtable();
            AutoAddNewTransaction = false;
            mFixedSheetFormulas = new Hashtable();
            SourceTypeChangedPivot = false;
            SourceTypeChangedGrid = false;
            SourceTypeChangedSheet = false;
            CurrentReportSection = null;
            IsReportExecuted = false;
            IsReportOrdered = false;
            mDisableCallbacks = false;
            allowNestedBaseRep = "FALSE";
            TempDsrd = null;
            sheetToNotDelete = null;
            designerHelpFileName = null;
            designerHelpProcess = null;
            endUserHelpFileName = null;
            endUserHelpProcess = null;
            aboutHelpLink = null;
            aboutLinkProcess = null;
            baClientLogSuffix = "WELTADOR BA Client";
            LoginClicked = false;
            CustomizedSourceTypes = new Hashtable();
            DataSetInfoWindowVisible = false;
            ReportValidator = null;
            findAndReplaceItem = new Hashtable();
            execWb = null;
            RibbonTabActivated = false;
            ShowShortcutMenu = AppSettingsManager.ReadBoolSetting("ShowShortcutMenu", false);
            ErrorInServerExecution = false;
            ServerError = null;
            RenderingFinished = false;
            ShowExecutionDialog = true;
        }

        #endregion
    }
}
