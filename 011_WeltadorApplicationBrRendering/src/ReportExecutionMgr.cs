/*
 * Renders a Dsrd's result sets into the Excel report workbook. RenderCachedDsrd takes the cached
 * Dsrd, rebuilds the DSOD template and its physical data sets, and loads parameter inputs and
 * source types from the Dsrd. It then hands everything to PrintReport. PrintReport validates the
 * Dsrd against the first DSOD unless it is cached, fills a ReportGenerator through CreateDataSet,
 * lays out the enabled sheets, switches to report mode, expands each sheet's layout and prints
 * display items and charts. State is shared through singletons such as BrDesignTemplate,
 * BrSystemTemplate, BrExecutionTemplate and BrStateUtil, so the steps must keep the order
 * PrintReport gives them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Dsod;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Operations;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Generation.BusinessObjects;
using Weltador.Application.Br.Generation;
using Weltador.Application.Br.Expansion;

namespace Weltador.Application.Br.Rendering
{
   /// <summary>
   /// All members are static and work on the shared singleton templates instead of on instance
   /// state.
   /// </summary>
   class ReportExecutionMgr
   {
      /// <summary>
      /// Shorthand for the design template's report book; it is read again on each access and never
      /// stored.
      /// </summary>
      static BrReportBook ReportBook
      {
         get
         {
            return BrDesignTemplate.Instance.ReportBook;
         }
      }

      /// <summary>
      /// Checks that every display item in the sets of the first DSOD can be found in the Dsrd
      /// result set with the same set id. On the first problem it returns false and puts a
      /// ReportException in exception. Example: a design with sets 1 and 2 against result sets 1
      /// and 3 passes the count check, but set 2 finds no result set and fails if it has display
      /// items.
      /// </summary>
      private static bool ValidateDsrd(DesignDsodTemplate template, Dsrd dsrd, ref Exception exception)
      {
         int numOfResultSets = dsrd.ResultSets.Count;
         DesignDsod dsod = template.Dsods[0];
         //Enabling a different size because table is less strict
         int numOfDsodSets = dsod.Sets.Count;
         // A count mismatch is tolerated when a BA pivot was detected; the per-set checks below
         // still run.
         if (numOfDsodSets != numOfResultSets && !BrDesignTemplate.Instance.BaPivotDetected)
         {
            exception = new ReportException(string.Format(Translations.Instance.MSGDATASETCOUNTDOESNOTMATCHESULTSETDOESNOTMA, numOfDsodSets, numOfResultSets));
            return false;
         }

         // Indexes the result sets by SetId for lookup; Hashtable.Add throws ArgumentException if
         // two result sets share an id.
         Hashtable resultSets = new Hashtable();
         for (int i = 0; i < numOfResultSets; i++)
         {
            DsrdResultSet resultSet = dsrd.ResultSets[i];
            long id = resultSet.SetId;
            resultSets.Add(id, resultSet);
         }

         for (int i = 0; i < numOfDsodSets; i++)
         {
            DesignDsodSet set = dsod.Sets[i];
            // A design set with no matching result set yields null here and is reported as a
            // validation error when it has display items.
            DsrdResultSet resultSet = (DsrdResultSet)resultSets[set.SetId];

            foreach (DesignDsodDisplayItem item in set.DisplayItems)
            {
               if (resultSet == null)
               {
                  exception = new ReportException(string.Format(Translations.Instance.MSGDATASETCOUNTDOESNOTMATCHESULTSETDOESNOTMA, numOfDsodSets, numOfResultSets));
                  return false;
               }
               if (!ValidateResultSet(resultSet, item, ref exception))
               {
                  return false;
               }
            }
         }
         return true;
      }

      /// <summary>
      /// Succeeds as soon as any result item has the same non-empty fact item id, or the same
      /// non-empty dimension item id, as the display item; empty ids on the display item never
      /// match. On failure the message names the result set and the fact id, or the dimension id
      /// when the fact id is empty.
      /// </summary>
      private static bool ValidateResultSet(DsrdResultSet resultSet, DesignDsodDisplayItem item, ref Exception exception)
      {
         foreach (DsrdResultItem resultItem in resultSet.ResultItems)
         {
            if (!string.IsNullOrEmpty(item.FactItemId) && item.FactItemId.Equals(resultItem.FactItemId))
            {
               return true;
            }
            if (!string.IsNullOrEmpty(item.DimensionItemId) && item.DimensionItemId.Equals(resultItem.DimensionItemId))
            {
               return true;
            }
         }
         string id;
         if (!string.IsNullOrEmpty(item.FactItemId))
         {
            id = item.FactItemId;
         }
         else
         {
            id = item.DimensionItemId;
         }
         exception = new ReportException(string.Format(Translations.Instance.MSGDATASETMISSINGFIELD, resultSet.ResultSetId, id));
         return false;
      }

      /// <summary>
      /// Re-renders from BrExecutionTemplate.DsrdCache instead of a new result. It resets the error
      /// list, validates the parameters and rebuilds the DSOD template to get the physical data
      /// sets and lastDataSetId. It then loads parameters and source types and calls PrintReport
      /// with no existing generator. PrintReport is called whether or not a template was built; a
      /// null template only triggers a UI error refresh.
      /// </summary>
      public static bool RenderCachedDsrd(ref Exception exception, IReportLoaderOperations operations, IUiCallback uiCallback)
      {
         Dsrd dsrd = BrExecutionTemplate.Instance.DsrdCache;
         ErrorManager.ClearErrorList(true);
         // Parameters are validated before the error list is pushed to the UI, so parameter errors
         // are part of that update.
         BrExecutionContext.ParameterUtil.ValidateParameters();
         if (uiCallback != null)
         { 
            uiCallback.UpdateErrorList();
         }

         List<IDataSetDefinitionGeneric> physicalDataSets = null;
         int lastDataSetId = 0;
         // BuildDsodTemplate fills physicalDataSets and lastDataSetId. PrintReport uses them to
         // find the data set for each result set and to skip result sets at or above
         // lastDataSetId.
         DesignDsodTemplate template = BrDesignTemplate.Instance.BuildDsodTemplate(ref physicalDataSets, false, ref lastDataSetId, BrExecutionTemplate.Instance, true, uiCallback);
         ReadParameters(dsrd);
         ReadSourceTypes(dsrd);
         if (template == null && uiCallback != null)
         {
            uiCallback.UpdateErrorListDelegate();
         }

         StructureControllerUtil.AutoGenerateStructureRepeaters(dsrd);
         bool reportExecuted = PrintReport(dsrd, template, physicalDataSets, ref exception, lastDataSetId, null, operations);

         if (uiCallback != null)
         {
            uiCallback.UpdateReportExecuted(reportExecuted);
         }

         return reportExecuted;
      }

      /// <summary>
      /// Records the translated UsedSourceType of each result set, or an empty string when it has
      /// none. The key is the grandparent metadata item, the parent of the parent, of the set's
      /// first fact item. The break means only that first fact item is looked at. A result set
      /// without fact items adds nothing, and a later set with the same grandparent overwrites the
      /// earlier entry.
      /// </summary>
      public static void ReadSourceTypes(Dsrd dsrd)
      {
         // The old map is cleared only when there are result sets, so an empty Dsrd leaves the
         // previous entries in place.
         if (dsrd.ResultSets.Count > 0)
         {
            //clear usedSourceTypes in BrSystemTemplate before new execution
            BrSystemTemplate.Instance.UsedSourceTypes.Clear();
         }

         foreach (DsrdResultSet resultSet in dsrd.ResultSets)
         {
            foreach (DsrdResultItem item in resultSet.ResultItems)
            {
               if (!string.IsNullOrEmpty(item.FactItemId))
               {
                  MetaDataItem metaDataItem = BrSystemTemplate.Instance.GetMetaDataItem(item.FactItemId).Parent.Parent;
                  if (!string.IsNullOrEmpty(resultSet.UsedSourceType))
                  {
                     BrSystemTemplate.Instance.UsedSourceTypes[metaDataItem.Id] = Translations.Instance.GetTranslatedUsedSourceType(resultSet.UsedSourceType);
                     break;
                  }
                  else
                  {
                     BrSystemTemplate.Instance.UsedSourceTypes[metaDataItem.Id] = "";
                     break;
                  }
               }
            }
         }
      }
      /// <summary>
      /// Rebuilds ParamInputs from the Dsrd's parameter values, keyed by parameter name. It also
      /// fills the display item values of parameters whose Lov result set came back. While
      /// AutoExecutionForInsertWb is set it does nothing, so the current inputs are kept.
      /// </summary>
      public static void ReadParameters(Dsrd dsrd)
      {
         if (BrStateUtil.AutoExecutionForInsertWb)
            return;

         BrExecutionTemplate.Instance.ParamInputs.Clear();
         BrExecutionContext.ParameterUtil.ClearParameterDisplayItemValues();
         foreach (DsrdParameterValue paramValue in dsrd.ParameterValues)
         {
            ReportParameterValue value = new ReportParameterValue(paramValue.ParameterName, paramValue.ParameterValue);
            BrExecutionTemplate.Instance.ParamInputs.Add(paramValue.ParameterName, value);
         }

         foreach (DsrdResultSet resultSet in dsrd.ResultSets)
         {
            // For a Lov result set whose SetId matches a parameter's DSOD id, only row 0 is used,
            // and item j maps to column j of that row. Example: items A and B with rows (x, y) and
            // (z, w) give A→x and B→y; with no rows both map to null.
            if (resultSet.ResultCategory.Equals(DsodSetCategory.Lov.ToString()))
            {
               ReportParameter param = BrExecutionContext.ParameterUtil.GetParameterByDsodId((int) (resultSet.SetId));
               if (param != null)
               {
                  param.DisplayItemValues.Clear();
                  int numOfItems = resultSet.ResultItems.Count;
                  for (int j = 0; j < numOfItems; j++)
                  {
                     if (resultSet.ResultRows.Count > 0)
                     {
                        param.DisplayItemValues.Add(resultSet.ResultItems[j].DimensionItemId, resultSet.ResultRows[0].ResultValues[j].Value);
                     }
                     else
                     {
                        param.DisplayItemValues.Add(resultSet.ResultItems[j].DimensionItemId, null);
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Drives the whole rendering. It returns false only when a non-cached Dsrd fails validation,
      /// before the workbook protection is touched. Otherwise it returns true even if layout
      /// expansion, display item printing or sheet sorting set exception, so callers must check
      /// exception as well. A given generator has its data sets reused. Without one, a new
      /// generator is seeded with the cached physical data sets that are not tables.
      /// </summary>
      public static bool PrintReport(Dsrd dsrd, DesignDsodTemplate template, List<IDataSetDefinitionGeneric> physicalDataSets, ref Exception exception, int lastDataSetId, ReportGeneratorBase generator, IReportLoaderOperations operations)
      {
         bool tooManyRowsOccured = false;
         if(template != null)
         {
            ReportTimer.Instance.LogRequest(template.ToString());
         }
         ReportTimer.Instance.LogResponse(dsrd.ToString());
         BrStateUtil.IgnoreRangeError = false;
         exception = null;
         // A cached Dsrd is not validated again, and the Dsrd sheet keeps its cells.
         if (!BrStateUtil.DsrdCached)
         {
            BrDesignTemplate.Instance.DsrdSheet.Cells().Clear();
            if (!ValidateDsrd(template, dsrd, ref exception))
            {
               return false;
            }
         }

         // Both protection layers are removed for the edits below and are restored in reverse
         // order at the end of the method.
         ProtectionUtil.WorkbookUnprotect(BrSystemTemplate.Instance.ExcelApplication.ExecWb);
         ProtectionUtil.ForcedUnprotect(BrSystemTemplate.Instance.ExcelApplication.ExecWb);
         ReportTimer.Instance.Start("Processing DataSets", "LogData");
         ReportGenerator reportGenerator;

         if (generator == null)
         {
            reportGenerator = new ReportGenerator();
            foreach (IDataSetDefinitionGeneric orgDataSet in physicalDataSets)
            {
               DataSetDefinitionGeneric dataSet = (DataSetDefinitionGeneric) orgDataSet;

               if (dataSet.IsCached() && dataSet.Type != DatasetType.TABLE)
               {
                  reportGenerator.Add(((DataSetDefinition)(dataSet)).DataSet);
               }
            }
         }
         else
         {
            reportGenerator = new ReportGenerator(generator.Datasets);
         }

         StructureControllerUtil.AnalyzeDsrdStructureResponse(dsrd);
         int recordCount = 0;
         // TooManyRows is OR-ed over all result sets for the final warning. Result sets with SetId
         // at or above lastDataSetId are not turned into data sets, and recordCount totals the
         // rows of the others.
         foreach (DsrdResultSet resultSet in dsrd.ResultSets)
         {
            tooManyRowsOccured = tooManyRowsOccured || resultSet.TooManyRows;
            if (resultSet.SetId < lastDataSetId)
            {
               CreateDataSet(resultSet, physicalDataSets, reportGenerator, dsrd.MinMaxSeparator, ref recordCount);
            }
         }
         // The Dsrd's arrays are released once their rows are in the generator, unless the report
         // has slicers; see RemoveDsrdReferencesAndGc.
         RemoveDsrdReferencesAndGc(dsrd);
         ReportTimer.Instance.LogDateSetInfo("Record Count " + recordCount);
         ReportTimer.Instance.ReportTime();

         ReportTimer.Instance.Start("Collect Cache", "LogData");
         BrExpansionTemplate.Instance.ClearCache();
         BrExpansionTemplate.Instance.CollectCache(physicalDataSets);
         ReportTimer.Instance.ReportTime();
         if (BrSystemTemplate.Instance.Mode == ReportMode.Report)
         {
            BrSystemTemplate.Instance.ExcelApplication.ChangeToDesignMode();
         }
         StructureControllerUtil.SetStructureLevelInfo();

         ReportExecutionUtil.GenerateRepeatingSheets(reportGenerator);
         BrDesignTemplate.Instance.ScanForDisplayItems(true);
         // The first call returns the previous filter table, and the second call receives it back.
         Hashtable oldFilter = BrDesignTemplate.Instance.DefineDsodDataSets(false, true, null);
         BrDesignTemplate.Instance.DefineDsodDataSets(true, false, oldFilter);
         ReportExecutionUtil.AddSheetSlicerValues(reportGenerator);

         foreach (IReportSheet sheet in BrDesignTemplate.Instance.EnabledSheets)
         {
            ReportSheet reportSheet = (ReportSheet)sheet;
            reportSheet.DefineReportSections();
         }

         reportGenerator.IdentifyFacts();
         // Layout is calculated for every enabled sheet except fixed sheets and the original sheet
         // of a repeating sheet.
         foreach (ReportSheet sheet in BrDesignTemplate.Instance.EnabledSheets)
         {
            if (!sheet.IsRepeatingSheet || !sheet.IsOriginalSheet)
            {
               if (!sheet.IsFixedSheet)
               {
                  reportGenerator.CalcLayout(sheet);
               }
            }
         }

         // With pivots present, the Dsrd is reloaded from its file, because its arrays may have
         // been cleared above.
         if (ReportBook.PivotCollection.Count > 0)
         {
            SetDsrdReferencesRecreateDsrd(dsrd);
         }
     
         if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
         {
            ReportBook.SetUserHiddenSheets();
         }

         if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
         {
            ReportBook.CacheDesignModeChartSeries();
         } 
         else if (BrSystemTemplate.Instance.Mode == ReportMode.Report)
         {
            ReportBook.SetHiddenDesignChartSeries();
         }
         ReportExecutionUtil.SwitchToReportMode();
         ReportExecutionUtil.CacheBeforeExecution(operations);
         // From here on Mode is Report, so a later run of this method takes the Report branches
         // above.
         BrSystemTemplate.Instance.Mode = ReportMode.Report;
         BrSystemTemplate.Instance.ExcelApplication.DeleteWeltadorRangeRanges();
         // Keeps an exception already set; otherwise it stores the first exception thrown while
         // expanding a sheet.
         exception = ExpandLayout(exception);

         NameManager.SwapAndCacheNamedRanges();

         int displayItemIndex = 0;
         ReportExecutionUtil.PrintDisplayItems(reportGenerator, ref exception, ref displayItemIndex);
         ReportExecutionUtil.PrintCharts(reportGenerator);
         ReportExecutionUtil.SortReportSheets(ref exception);
         // After printing, the cached Dsrd and this dsrd are released again under the same slicer
         // rule.
         RemoveDsrdReferencesAndGc(dsrd);
         ReportExecutionUtil.ShowExplanationSheets();
         ReportExecutionUtil.HideRepeatingSheets(ref exception);
         ReportBook.HideUserHiddenSheets();
         // Generated sheets on the remove list are deleted even if post-processing the fixed
         // sheets throws.
         try
         {
            operations.PostProcessFixedSheets();
         }
         finally
         {
            //there can be open forms and referenced sheets could not be removed
            BrSystemTemplate.Instance.ExcelApplication.RemoveGeneratedExcelSheetsInRemoveList();
         }
         
         SetOutlineForEmptyNodes();
         // The first visible sheet is activated before ActivateCurrentSlicerSheet, so a previously
         // active slicer sheet ends up active when it exists.
         BrSystemTemplate.Instance.ExcelApplication.ActivateFirstVisibleSheet();

         ActivateCurrentSlicerSheet();

         BrSystemTemplate.Instance.ExcelApplication.PrintWarningMessageToEndUser(tooManyRowsOccured, BrDesignTemplate.Instance.BaPivotDetected);
         ReportTimer.Instance.ReportTime();
         ReportTimer.Instance.Close();

         ProtectionUtil.ForcedProtect(BrSystemTemplate.Instance.ExcelApplication.ExecWb);
         ProtectionUtil.WorkbookProtect(BrSystemTemplate.Instance.ExcelApplication.ExecWb);
         return true;
      }

  
      /// <summary>
      /// For each enabled non-fixed sheet, copies the design sheet with its pivot and slicer cache
      /// parts into the Excel sheet of the same name, then expands the layout on that copy. An
      /// exception from one sheet's expansion is caught, so the remaining sheets are still
      /// expanded. Only the first exception is kept, and an exception passed in wins over any new
      /// one.
      /// </summary>
      static Exception ExpandLayout(Exception exception)
      {
         foreach (ReportSheet reportSheet in BrDesignTemplate.Instance.EnabledSheets)
         {

            if (!reportSheet.IsFixedSheet)
            {
               reportSheet.ReportPivotCollection.Clear();
               ReportTimer.Instance.Start("Copy Sheet:" + reportSheet.SheetName, "LogRender");
               IExcelWorksheet excelSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.SheetName);

               // excelSheet is passed by ref, so Copy may hand back a different worksheet object,
               // which the following steps then use.
               BrSystemTemplate.Instance.ExcelApplication.Copy(reportSheet.ExcelDesignSheet, ref excelSheet);                     
           

               reportSheet.ExcelDesignSheet.CopyPivotCacheParts(excelSheet);
               reportSheet.ExcelDesignSheet.CopySlicerCacheParts(excelSheet);
               ReportTimer.Instance.ReportTime();

               try
               {
                  reportSheet.UrlItems.Clear();   // Fixes problem that the spreadsheet for tablix is being expanded several times
                  ReportExpandExec.ExpandLayout(reportSheet, excelSheet);
               }
               catch (Exception e)
               {
                  if (exception == null)
                  {
                     exception = e;
                  }
               }
            }
         }
         return exception;
      }
     

      /// <summary>
      /// Reactivates the report sheet named by BrStateUtil.ActiveSlicerSheetName. If activation
      /// fails, the error is ignored and the search goes on with later sheets of the same name.
      /// When no name is stored, nothing changes.
      /// </summary>
      static void ActivateCurrentSlicerSheet()
      {
         if (BrStateUtil.ActiveSlicerSheetName != null)
         {
            foreach (ReportSheet sheet in ReportBook.ReportSheets)
            {
               if (sheet.SheetName == BrStateUtil.ActiveSlicerSheetName)
               {
                  try
                  {
                     BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(sheet.SheetName).Activate();
                     return;
                  }
                  catch
                  { }
               }
            }
         }
      }

      /// <summary>
      /// Shrinks the default-value rows of dynamic-structure sheets. It expands row groupings,
      /// ungroups structure repeater groups under each such row, sets the rows to height 1 and
      /// collapses the groupings again. The loop returns at the first sheet whose
      /// IsDynamicStructureUsed is false, without handling later sheets or reactivating the first
      /// one. Failures of the Excel grouping calls are swallowed.
      /// </summary>
      static void SetOutlineForEmptyNodes()
      {
         IExcelWorksheet firstFoundSheet = null;
         foreach (ReportSheet reportSheet in ReportBook.ReportSheets)
         {
            if(!reportSheet.IsDynamicStructureUsed)
            { 
               return; 
            }
            IExcelWorksheet sheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.SheetName);
            sheet.Activate();
            // Remembers the first non-fixed sheet so it can be made active again after every sheet
            // was activated in turn.
            if (!reportSheet.IsFixedSheet && firstFoundSheet == null)
            {
               firstFoundSheet = sheet;
            }
               // A sheet with no default-value rows is only expanded and collapsed again.
               sheet.ExpandRowGroupings();

               if (reportSheet.DefaultValueRowsList.Count == 0)
               {
                  try
                  {
                     sheet.CollapseRowGroupings();
                  }
                  catch
                  { }
                  continue;
               }
          

               //set outline level off
               foreach (int row in reportSheet.DefaultValueRowsList)
               {
                   IExcelRange range = sheet.GetRange(sheet.Cells(row, 1), sheet.Cells(row, 1));
                   // Only rows that start a ReportSectionGroup are used. Each child group's rows
                   // MStart to MStop are ungrouped when its definition is a DesignSectionRepeater
                   // that added an Excel grouping.
                   ReportSectionGroup reportSectionGroup = reportSheet.GetReportSectionPerExcelRow(row, DesignType.DesignRows) as ReportSectionGroup;
                   if (reportSectionGroup != null)
                   {
                     ReportSection[] reportSections = new ReportSection[reportSectionGroup.Children.Count];
                     reportSectionGroup.Children.Values.CopyTo(reportSections, 0);
                     foreach (ReportSectionGroup rsAux in reportSections)
                     {
                        IExcelRange groupRange = sheet.GetRange(sheet.Cells(rsAux.MStart, 1), sheet.Cells(rsAux.MStop, 1));
                        try
                        {
                           DesignSectionRepeater structureRepeater = rsAux.Definition as DesignSectionRepeater;
                           if (structureRepeater != null && structureRepeater.IsExcelGroupingAdded)
                           {
                              groupRange.EntireRow.Ungroup();
                           }
                        }
                        catch
                        {
                        }
                     }
                   }
               }
               //Go one step back and hide the row
               for (int i= reportSheet.DefaultValueRowsList.Count; i>0 ; i--)
               {
                  // Walks the list from its end; for example, rows [5, 9] are set to height 1 in
                  // the order 9, then 5. Errors for a row are ignored.
                  int row = reportSheet.DefaultValueRowsList[i - 1];
                  try
                  {
                     IExcelRange rowRange = sheet.GetRange(sheet.Cells(row, 1), sheet.Cells(row, 1));
                     IExcelRange abow = sheet.GetRange(sheet.Cells(row - 1, 1), sheet.Cells(row - 1, 1));
                     rowRange.EntireRow.RowHeight = 1;
                  }
                  catch (Exception)
                  {
                  }
               }
               try
               {
                 sheet.CollapseRowGroupings();
               }
               catch { }
         }
         // Reached only when every report sheet uses dynamic structure.
         if (firstFoundSheet != null)
         {
            firstFoundSheet.Activate();
         }
        }

      /// <summary>
      /// Loads one result set into the physical data set at position SetId, so SetId must be a
      /// valid index into physicalDataSets. Result items are mapped to metadata items, dimension
      /// ids before fact ids, and passed to DefineDatasets. Each row then becomes an object array
      /// in the same column order, is added with AddRow and counts as one record.
      /// </summary>
      static void CreateDataSet(DsrdResultSet resultSet, List<IDataSetDefinitionGeneric> physicalDataSets, ReportGenerator generatorImpl, string separator, ref int recordCount)
      {
         int resultType;
         int dataSetIndex = (int) resultSet.SetId;
         IDataSetDefinitionGeneric dataSetDefinition = physicalDataSets[dataSetIndex];
         // SavedPhysicalDataSets may be shorter; the execution time is updated only when it has an
         // entry at this index.
         if (BrDesignTemplate.Instance.SavedPhysicalDataSets.Count - 1 >= dataSetIndex)
         {
            /* ExecutionTime is exposed in analysis editor in form Refresh Date and Refresh Time. Refres.Date will be formatted in report. 
              * Sing this information cache must me resetted everything report is executed. */
            BrDesignTemplate.Instance.SavedPhysicalDataSets[dataSetIndex].ExecutionTime = resultSet.ExeTimePrecise;
         }

         int itemsCount = resultSet.ResultItems.Count;
         MetaDataItem[] items = new MetaDataItem[itemsCount];
         foreach (DsrdResultItem resultItem in resultSet.ResultItems)
         {
            MetaDataItem metaDataItem;  
            if (!string.IsNullOrEmpty(resultItem.DimensionItemId))
            {
               metaDataItem = BrSystemTemplate.Instance.GetMetaDataItem(resultItem.DimensionItemId);
                       
            }
            else
            {
               metaDataItem = BrSystemTemplate.Instance.GetMetaDataItem(resultItem.FactItemId);
            }
            // ItemNo is 1-based: ItemNo 1 fills slot 0, and ItemNo 3 fills slot 2.
            resultType = ((int) resultItem.ItemNo) - 1;
            items[resultType] = metaDataItem;
         }
         dataSetDefinition.DefineDatasets(generatorImpl, items);
      
          
         foreach (DsrdResultRow resultRow in resultSet.ResultRows)
         {
            // Columns with no value in this row stay null.
            Object[] rValueSet = new Object[itemsCount];
            for (int i = 0; i < itemsCount; i++)
            {
               rValueSet[i] = null;
            }
            foreach (DsrdResultValue value in resultRow.ResultValues)
            {
               resultType = ((int) value.ItemNo) - 1;
               String valueString = value.Value.ToString();
               // A value that contains the separator (ordinal match, first occurrence) becomes a
               // two-element array of parsed parts; for example, if the separator were "|",
               // "10|20" gives [parse("10"), parse("20")]. Otherwise the whole string is parsed by
               // the item's type.
               int index = valueString.IndexOf(separator, StringComparison.Ordinal);
               Object val;
               if (index == -1)
               {
                  val = CoreUtil.ParseValue(items[resultType].Type, valueString);
               }
               else
               {
                  val = new[] {CoreUtil.ParseValue(items[resultType].Type, valueString.Substring(0, index)), CoreUtil.ParseValue(items[resultType].Type, valueString.Substring(index + separator.Length))};
               }
               rValueSet[resultType] = val;
            }
            dataSetDefinition.AddRow(rValueSet);
            recordCount++;
         }
      }

      /// <summary>
      /// Frees Dsrd data only when the report has no slicer. In that case a cached Dsrd has its
      /// arrays cleared and the cache reference is dropped, and the given dsrd has its arrays
      /// cleared. With slicers, both are kept. A forced collection over all generations runs in
      /// either case.
      /// </summary>
      static void RemoveDsrdReferencesAndGc(Dsrd dsrd)
      {
         if (BrStateUtil.DsrdCached && BrExecutionTemplate.Instance.DsrdCache != null && !BrDesignTemplate.Instance.IsSlicerAvailableInReport())
         {
            BrExecutionTemplate.Instance.DsrdCache.ClearArrays();              // This sets the diverse arrays in memory to null and enables them for garbage
            BrExecutionTemplate.Instance.DsrdCache = null;                        // This sets the object itself to null and enables it for garbage
         }
         if (dsrd != null && !BrDesignTemplate.Instance.IsSlicerAvailableInReport())
         {
            dsrd.ClearArrays();              // This sets the diverse arrays in memory to null and enables them for garbage
         }
         GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
      }

      /// <summary>
      /// Reloads the Dsrd from dsrd.FilePath and stores the new object in DsrdCache only when
      /// caching is on. The assignment changes only the local parameter; the caller's variable
      /// still refers to the old Dsrd.
      /// </summary>
      public static void SetDsrdReferencesRecreateDsrd(Dsrd dsrd)
      {
         dsrd = DsrdUtil.Instance.CreateDsrd(dsrd.FilePath);
         if (BrStateUtil.DsrdCached)
         {
            BrExecutionTemplate.Instance.DsrdCache = dsrd;
         }
      }
   }
}
