/*
 * Runs a zoom-in or drill-down from one report cell. GetDetailInformation finds the cell's link
 * item and reads its display items and fact id. It then combines every criteria set that applies,
 * asks the report execution service for a temporary result set, and prints that set with readable
 * column names. The steps must run in this order: the fact id feeds both the criteria and the
 * query, and the sorted display items build the query before they are replaced by their names.
 * These static methods keep no state of their own; they read sheet, designer and server state
 * through the report sheet, BrStateUtil and the singleton templates.
 */
#region Using directives
using System;
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.DesignModel.Dsod;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Dsod;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using System.Windows.Forms;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Excel = Microsoft.Office.Interop.Excel;
#endregion
namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    public partial class ReportController
    {
        #region -------------------------- Constructors ------------------------------
        #endregion

        #region -------------------------- Implementation ----------------------------


        /// <summary>
        /// Fills factId and displayItems for the linked cell and returns true. It returns false,
        /// leaving both ref arguments untouched, when the cell has no link item or the browse type
        /// is neither ZoomIn nor DrillDown. GetDetailInformation stops when it gets false.
        /// </summary>
        private static bool GetZoomInDrillDownMetaData(
                                            IReportSheet reportSheet,
                                            BrowseType executeType,
                                            ReportDesignLinkItem zoomInReportItem,
                                            ref string factId,
                                            ref Dictionary<string, DetailDisplayItem> displayItems)
        {
            if (zoomInReportItem != null)
            {
                if (executeType == BrowseType.ZoomIn)
                {
                    displayItems = reportSheet.ZoomInDesign.GetZoomInDisplayItems(zoomInReportItem.DesignCellKey, false).ZoomInItemList;

                    // For zoom-in the fact id comes from the formula text of the design-sheet cell
                    // at the link's row and column. That text is resolved to a display item, which
                    // must be a MetaDataItem for the cast, and the id of its grandparent in the
                    // metadata tree is used.
                    Excel.Range formulaCell = (reportSheet.ExcelDesignSheet.ContextObject as Excel.Worksheet).Cells[zoomInReportItem.DesignCellKey.RowIndex, zoomInReportItem.DesignCellKey.ColIndex] as Excel.Range;
                    factId = ((MetaDataItem)reportSheet.GetDisplayItem(formulaCell.Formula.ToString(), zoomInReportItem.DesignCellKey.RowIndex, zoomInReportItem.DesignCellKey.ColIndex, null)).Parent.Parent.Id;

                }
                else if (executeType == BrowseType.DrillDown)
                {
                    displayItems = reportSheet.DrillDownDesign.GetDrillDownDisplayItems(zoomInReportItem.DesignCellKey, false).DrillDownItemList;
                    // For drill-down, both the display items and the source fact id come from the
                    // drill-down design entry for the same cell key, which is fetched once for
                    // each.
                    factId = reportSheet.DrillDownDesign.GetDrillDownDisplayItems(zoomInReportItem.DesignCellKey, false).DrillDownFromFactId;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Collects criteria sets into one combined criteria in a fixed order: report level, sheet
        /// level, the row header's drill-down set, the column header's formatting set, the
        /// repeating-sheet value, the cell's own criteria, and finally the link item's criteria.
        /// Errors inside the try are reported, and the criteria built so far are still returned, so
        /// the caller cannot tell a partial result from a full one. Only the loop over the link
        /// criteria runs outside the try, so its errors propagate.
        /// </summary>
        private static ICombinedCriteria BuildCombinedCriteriaForZoomInDrillDown(
                                                                    IReportSheet reportSheet,
                                                                    BrowseType executeType,
                                                                    ReportDesignLinkItem zoomInReportItem,
                                                                    string factId)
        {
            ICriterias reportDesignScenariosCriterias = CoreUtil.CreateSerializableObject(
                                  typeof(ICriterias),
                                  null) as ICriterias;

            ICombinedCriteria allCriterias = CoreUtil.CreateSerializableObject(
                                  typeof(ICombinedCriteria),
                                  null) as ICombinedCriteria;

            string targetFactId = String.Empty;
            // Finds the design row and column whose ranges contain the cell's row and column
            // index. Either may be null, and a null one skips its header set below.
            IDesignRow rowHeader = reportSheet.DesignSectionRows.FindDesignRowIn(zoomInReportItem.DesignCellKey.RowIndex, zoomInReportItem.DesignCellKey.RowIndex);
            IDesignRow columnHeader = reportSheet.DesignSectionColumns.FindDesignRowIn(zoomInReportItem.DesignCellKey.ColIndex, zoomInReportItem.DesignCellKey.ColIndex);

            // Each entry of CriteriaList is a string array whose first two elements become the
            // row's constructor arguments. Because this loop sits outside the try, a shorter array
            // throws straight to the caller.
            foreach (string[] critArray in zoomInReportItem.CriteriaList)
            {
                var criteriaItem = CoreUtil.CreateSerializableObject(
                        typeof(ICriteriaRow),
                        new CriteriaRowConstructorArgs(
                                critArray[0],
                                critArray[1])) as ICriteriaRow;
                criteriaItem.ParseRaw();

                reportDesignScenariosCriterias.Rows.Add(criteriaItem);

            }
            try
            {
                // Both browse types use the fact id as given. Any other type leaves targetFactId
                // empty.
                if (executeType == BrowseType.ZoomIn)
                {
                    targetFactId = factId;
                }
                else
                {
                    if (executeType == BrowseType.DrillDown)
                    {
                        targetFactId = factId;
                    }
                }

                // The report-level and sheet-level sets get both headers. The header-specific sets
                // further down get only their own header and null for the other.
                ICriterias rowCriterias =
                    DesignTemplate.BuildCriteriasForZoomInDrillDown(targetFactId,
                    LocationType.CriteriaReport, reportSheet, rowHeader, columnHeader);
                allCriterias.Add(rowCriterias);

                ICriterias columnCriterias =
                    DesignTemplate.BuildCriteriasForZoomInDrillDown(targetFactId,
                    LocationType.CriteriaSheet, reportSheet, rowHeader, columnHeader);
                allCriterias.Add(columnCriterias);

                if (rowHeader != null)
                {
                    ICriterias rowHeaderCriterias =
                           DesignTemplate.BuildCriteriasForZoomInDrillDown(targetFactId,
                           LocationType.DrillDownCriterias, reportSheet, rowHeader, null);
                    allCriterias.Add(rowHeaderCriterias);
                }

                if (columnHeader != null)
                {
                    ICriterias columnHeaderCriterias =
                           DesignTemplate.BuildCriteriasForZoomInDrillDown(targetFactId,
                           LocationType.FormattingCriterias, reportSheet, null, columnHeader);
                    allCriterias.Add(columnHeaderCriterias);
                }

                // Only copies of a repeating sheet get an iteration criterion; the original sheet
                // is not restricted by a repeating value.
                if (reportSheet.IsRepeatingSheet && !reportSheet.IsOriginalSheet)
                {
                    ICriterias iterations = CoreUtil.CreateSerializableObject(
                               typeof(ICriterias),
                               null) as ICriterias;
                    ICriteriaRow criteria = null;

                    // A null value, or one whose text is empty, becomes the raw condition "IS
                    // NULL".
                    if (reportSheet.RepeatingValue == null || reportSheet.RepeatingValue.ToString() == "")
                    {
                        criteria = (ICriteriaRow)CoreUtil.CreateSerializableObject(
                            typeof(ICriteriaRow),
                            new CriteriaRowConstructorArgs(
                            reportSheet.RepeatingItem.Id,
                            "IS NULL"));
                    }
                    else
                    {
                        // Numbers are written bare; text, dates and any other type are quoted.
                        if (reportSheet.RepeatingItem.Type != Datatype.TypeNumber)
                        {
                            // For example, a text value North gives "= 'North'", while a numeric
                            // value 42 in the branch below gives "= 42".
                            criteria = CoreUtil.CreateSerializableObject(
                            typeof(ICriteriaRow),
                            new CriteriaRowConstructorArgs(
                            reportSheet.RepeatingItem.Id,
                            "= '" + reportSheet.RepeatingValue.ToString() + "'")) as ICriteriaRow;
                        }
                        else
                        {
                            criteria = (ICriteriaRow)(CoreUtil.CreateSerializableObject(
                            typeof(ICriteriaRow),
                            new CriteriaRowConstructorArgs(
                            reportSheet.RepeatingItem.Id,
                            "= " + reportSheet.RepeatingValue.ToString())));
                        }
                    }

                    // The item and the equality operator are set on the row before ParseRaw, so
                    // the parsed row refers to the repeating item whichever raw text was built.
                    criteria.Item = reportSheet.RepeatingItem;
                    criteria.Operator = ReportOperator.Equal;
                    criteria.ParseRaw();
                    iterations.Rows.Add(criteria);
                    allCriterias.Add(iterations);
                }

                // The cell's own criteria come from the sheet by the same row and column as the
                // link item.
                allCriterias.Add(reportSheet.GetCellCriterias(zoomInReportItem.DesignCellKey.RowIndex, zoomInReportItem.DesignCellKey.ColIndex));
                // add report designer criterias added in Criteria tab
                allCriterias.Add(reportDesignScenariosCriterias);

                // Build runs once, after every set has been added.
                allCriterias.Build(null);

            }
            catch (Exception ex)
            {
                // The error is reported rather than rethrown, and execution continues with
                // whatever allCriterias holds.
                ErrorManager.Report(ex);
            }

            return allCriterias;
        }

        /// <summary>
        /// Returns the names of the enabled items, in the same sorted order used to number the
        /// display items sent to the server. A name that occurs more than once is replaced by
        /// "Parent-Item" at every occurrence. For example, enabled items Customer.Name,
        /// Supplier.Name and Amount give ["Customer-Name", "Supplier-Name", "Amount"].
        /// </summary>
        private static ArrayList PrepareZoomInDrillDownItemNameList(ArrayList sortedFieldsList)
        {
            ArrayList fieldNameList = new ArrayList();

            ArrayList duplicatedItemNameList = new ArrayList();

            // The enabled items, in the order of fieldNameList, whose positions the duplicates store.
            List<DetailDisplayItem> enabledItems = new List<DetailDisplayItem>();

            MetaDataItem rootItem = null;

            foreach (Object obj in sortedFieldsList)
            {
                DetailDisplayItem item = (DetailDisplayItem)obj;

                if (item.Enabled)
                {
                    enabledItems.Add(item);
                    rootItem = BrSystemTemplate.Instance.GetMetaDataItem(item.Id);

                    string dispItemName = rootItem.ItemName;
                    //check for duplicate item names
                    if (!fieldNameList.Contains(dispItemName))
                    {
                        fieldNameList.Add(dispItemName);
                    }
                    else
                    {
                        // Called before the new copy is added, LastIndexOf gives the position of
                        // the previous copy. That position is recorded only once, so a third copy
                        // does not record it again. The new copy's own position is recorded after
                        // the add: three copies at positions 0, 1 and 2 record 0, 1, 2.
                        int index = fieldNameList.LastIndexOf(dispItemName);
                        if (!duplicatedItemNameList.Contains(index))
                        {
                            duplicatedItemNameList.Add(index);
                        }

                        fieldNameList.Add(dispItemName);

                        duplicatedItemNameList.Add(fieldNameList.LastIndexOf(dispItemName));
                    }
                }
            }

            rootItem = null;

            // The stored positions index fieldNameList, which holds enabled items only, so they
            // are looked up among the enabled items.
            foreach (int index in duplicatedItemNameList)
            {
                // Positions index fieldNameList, which has one entry per enabled item. RemoveAt
                // followed by Insert rewrites the name in place, so no other position shifts.
                DetailDisplayItem item = enabledItems[index];
                rootItem = BrSystemTemplate.Instance.GetMetaDataItem(item.Id);
                string dispItemName = string.Format("{0}-{1}", rootItem.Parent.ItemName, rootItem.ItemName);

                fieldNameList.RemoveAt(index);
                fieldNameList.Insert(index, dispItemName);
            }

            return fieldNameList;
        }

        /// <summary>
        /// Builds a temporary zoom-in or drill-down template on the server side: one DSOD header,
        /// one root set carrying the combined criteria, and one display item per enabled field. It
        /// then asks the server accessor to execute the template and return the result set.
        /// </summary>
        private static Dsrd GetZoomInDrillDownResultSet(
                                                        BrowseType executeType,
                                                        ArrayList sortedFieldsList,
                                                        ICombinedCriteria allCriterias,
                                                        string factId)
        {
            Br.Server.BrClientReportExecutionHandler.Dsod masterDsod = null;
            int displayItemId = 0;
            Br.Core.DesignModel.MetaDataModel.FactMap factMap = null;
            var reportService = ServerAccess.ServerAccessor.Instance.SessionContext.GetService<Br.Server.Interfaces.IBrClientReportExecutionService>();
            // The CRUD container is opened for the template, DSOD and criteria record types. Every
            // record created below is added to it, and the container goes with the template to the
            // execution call at the end.
            var crudContainer = reportService.StartCrudOperation(new System.Type[] {	typeof(Br.Server.BrClientReportExecutionHandler.XlrTemplate), typeof(Br.Server.BrClientReportExecutionHandler.XlrTemplateFile), typeof(Br.Server.BrClientReportExecutionHandler.XlrTemplateParameter), typeof(Br.Server.BrClientReportExecutionHandler.XlrTemplateParamInput), typeof(Br.Server.BrClientReportExecutionHandler.XlrTemplateParamValue), typeof(Br.Server.BrClientReportExecutionHandler.Dsod), typeof(Br.Server.BrClientReportExecutionHandler.DsodSet), typeof(Br.Server.BrClientReportExecutionHandler.DsodStructureRequest), typeof(Br.Server.BrClientReportExecutionHandler.DsodDisplayItem), typeof(Br.Server.BrClientReportExecutionHandler.DsodCriteria), typeof(Br.Server.BrClientReportExecutionHandler.DsodGrouping), typeof(Br.Server.BrClientReportExecutionHandler.DsodSorting) });
            string tmpTemplateId = reportService.GetNewXlrTemplateId(crudContainer);
            Br.Server.BrClientReportExecutionHandler.XlrTemplate masterTemplate = new Br.Server.BrClientReportExecutionHandler.XlrTemplate();

            reportService.AddXlrTemplate(crudContainer, masterTemplate);
            if (executeType == BrowseType.ZoomIn)
            {
                masterTemplate.Description = Properties.Resources.MENUITEMZOOMIN;
            }
            else if (executeType == BrowseType.DrillDown)
            {
                masterTemplate.Description = Properties.Resources.MENUITEMDRILLDOWN;
            }
            else
            {
                // Other browse types return null, but GetDetailInformation never gets this far
                // with them, since GetZoomInDrillDownMetaData has already returned false.
                return null;
            }
            masterTemplate.SystemDefined = (Boolean?)false;
            masterTemplate.PossibleToOrder = (Boolean?)true;
            masterTemplate.VisibleInClient = (Boolean?)true;
            masterTemplate.ParentTemplateId = "";

            masterTemplate.TemplateId = tmpTemplateId;
            // The template is marked as temporary, unpublished and unscheduled, with a compressed
            // result.
            masterTemplate.DocumentCategory = Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrDocumentCategory.TemporaryData;
            masterTemplate.BaPublishedOnly = (Boolean?)false;
            masterTemplate.CompressResult = (Boolean?)true;
            masterTemplate.Published = (Boolean?)false;
            masterTemplate.Scheduled = (Boolean?)false;

            // Create DSOD Header
            masterDsod = new Br.Server.BrClientReportExecutionHandler.Dsod();
            reportService.AddDsod(crudContainer, masterDsod);
            // A single header and a single set both use id 0. The root set and the display items
            // copy this id and the template id so that the records link up.
            masterDsod.DsodId = (decimal)0;
            // An undefined source type has no matching execution source type, so the source type is left
            // unset for them here.
            if (!BrStateUtil.SelectedSourceType.Equals(Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrEnabledSourceType.NotDefined.ToString()))
            {
                // The selected source type string must name an XlrSourceType member; otherwise
                // Enum.Parse throws.
                masterDsod.SourceType = (Br.Server.BrClientReportExecutionHandler.XlrSourceType)Enum.Parse(typeof(Br.Server.BrClientReportExecutionHandler.XlrSourceType), BrStateUtil.SelectedSourceType);
            }          masterDsod.TemplateId = masterTemplate.TemplateId;

            // Create Root DSOD
            // Create DSOD Records
            Br.Server.BrClientReportExecutionHandler.DsodSet rootDsod = new Br.Server.BrClientReportExecutionHandler.DsodSet();
            reportService.AddDsodSet(crudContainer, rootDsod);
            rootDsod.SetId = 0;
            rootDsod.DsodId = masterDsod.DsodId ?? 0;
            rootDsod.TemplateId = masterDsod.TemplateId;
            if (executeType == BrowseType.ZoomIn)
            {
                rootDsod.DsodSetCategory = Br.Server.BrClientReportExecutionHandler.XlrDsodSetCategory.ZoomIn;
            }
            else
            {
                rootDsod.DsodSetCategory = Br.Server.BrClientReportExecutionHandler.XlrDsodSetCategory.DrillDown;
            }

            // The server set is copied into a DesignDsodSet so that BrDesignTemplate can add the
            // criteria, then transformed back into rootDsod inside the same container. ExecuteSql
            // defaults to true when it is unset.
            DesignDsodSet designDsodSet = new DesignDsodSet(){
                DsodId = (int)rootDsod.DsodId.GetValueOrDefault(0),
                SetId = (int)rootDsod.SetId.GetValueOrDefault(0),
                TemplateId = rootDsod.TemplateId,
                DsodSetCategory = rootDsod.DsodSetCategory.ToString(),
                ExecuteSql = rootDsod.ExecuteSql.GetValueOrDefault(true),
                SourceType = rootDsod.SourceType.ToString()};
            BrDesignTemplate.Instance.BuildCriteria(designDsodSet, allCriterias);
            ServerAccess.ServerAndCoreObjectTransformUtil.FromDesignDsodSetToDsodSet(designDsodSet, rootDsod, tmpTemplateId, reportService, crudContainer);

            // Create DSOD detail items
            foreach (Object obj in sortedFieldsList)
            {
                DetailDisplayItem item = (DetailDisplayItem)obj;
                if (item.Enabled)
                {
                    Br.Server.BrClientReportExecutionHandler.DsodDisplayItem dsodDisplayItem = new Br.Server.BrClientReportExecutionHandler.DsodDisplayItem();
                    reportService.AddDsodDisplayItem(crudContainer, dsodDisplayItem);
                    // Fact items set FactItemId and supply a fact map. If there are several fact
                    // items, the map of the last one is kept. All other items are recorded as
                    // dimension items.
                    if (BrSystemTemplate.Instance.GetMetaDataItem(item.Id) is FactItem)
                    {
                        dsodDisplayItem.FactItemId = item.Id;
                        factMap = ((FactItem)(BrSystemTemplate.Instance.GetMetaDataItem(item.Id))).GetFactMap();
                    }
                    else
                    {
                        dsodDisplayItem.DimensionItemId = item.Id;
                    }

                    // DisplayItemId counts from 0 over enabled items only. For example, enabled
                    // items at list positions 0 and 2 get ids 0 and 1, which match their positions
                    // in the name list built later.
                    dsodDisplayItem.DisplayItemId = displayItemId++;
                    dsodDisplayItem.DsodId = rootDsod.DsodId.GetValueOrDefault(0);
                    dsodDisplayItem.SetId = rootDsod.SetId.GetValueOrDefault(0);
                    dsodDisplayItem.TemplateId = rootDsod.TemplateId;
                }
            }

            // Use source type from fact map of fact item if exist otherwise from model meta data tree						
            if (factMap != null)
            {
                // When a fact item was present, a non-empty source type in its map overrides the
                // header's. When there was none, the root set takes the state's source type, and
                // an empty state value leaves it unset.
                if (!string.IsNullOrEmpty(factMap.SelectedSourceType))
                {
                    masterDsod.SourceType = (Br.Server.BrClientReportExecutionHandler.XlrSourceType)Enum.Parse(typeof(Br.Server.BrClientReportExecutionHandler.XlrSourceType), factMap.SelectedSourceType);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(BrStateUtil.SelectedSourceType))
                {
                    rootDsod.SourceType = (Br.Server.BrClientReportExecutionHandler.XlrSourceType)Enum.Parse(typeof(Br.Server.BrClientReportExecutionHandler.XlrSourceType), BrStateUtil.SelectedSourceType);
                }
            }

            return ServerAccess.ServerAccessor.Instance.GetZoomInDrillDownResultSet(executeType, factId, masterTemplate, reportService, crudContainer);
        }

        /// <summary>
        /// Entry point for zoom-in and drill-down on a cell. It returns silently when validation
        /// fails, when the cell has no link item, or when the browse type is not supported.
        /// </summary>
        public static void GetDetailInformation(IReportSheet reportSheet, CellKey cellKey, BrowseType executeType)
        {
            Dictionary<string, DetailDisplayItem> displayItems = null;
            ArrayList sortedFieldsList = null;
            string factId = null;

            if (!ValidateBeforZoomInDrillDown(executeType))
            {
                return;
            }

            ReportDesignLinkItem zoomInReportItem = reportSheet.ZoomInReportItems.GetReportItem(cellKey);

            if (!GetZoomInDrillDownMetaData(reportSheet, executeType, zoomInReportItem, ref factId, ref displayItems))
            {
                return;
            }
            ICombinedCriteria allCriterias = BuildCombinedCriteriaForZoomInDrillDown(reportSheet, executeType, zoomInReportItem, factId);
            // The sort uses DetailDisplayItem's own comparison, and this single order drives both
            // the display item ids and the name list.
            sortedFieldsList = new ArrayList(displayItems.Values);
            sortedFieldsList.Sort();

            Dsrd returnDsrd = GetZoomInDrillDownResultSet(executeType, sortedFieldsList, allCriterias, factId);
            // sortedFieldsList is replaced by names only after the query has been built from the
            // item objects. PrintDetailValues therefore receives the name list.
            sortedFieldsList = PrepareZoomInDrillDownItemNameList(sortedFieldsList);

            PrintDetailValues(returnDsrd, reportSheet, sortedFieldsList);
        }

        #endregion
    }
}
