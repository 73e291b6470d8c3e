/*
 * Holds the state of one report execution in an abstract base class and manages the sheets that a
 * run adds to the workbook. Instance gets the concrete object from BrExecutionContext. Most
 * helpers go through Instance rather than this, so they act on the context's object.
 * RemoveGeneratedReportSheetsAddExcelSheetsToRemoveList takes repeated copies out of the design
 * report book, queues their Excel sheets in ExcelSheetsToBeDeleted and saves their slicer
 * selections by sheet name. AddEndUserModeAddedSheets records visible sheets that the report book
 * doesn't know, and ClearEndUserModeAddedSheets later deletes them by name. Explanation sheets are
 * named by GetNewDetailSheetName and removed by ClearExplanationSheets, while DatasetFacts maps
 * dataset ids to the report sheets registered for them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Core.DesignModel.Dsod;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ExecutionModel;
using Weltador.Application.Br.Core.Factory;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Operations;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Core.DesignModel.DesignElements;

namespace Weltador.Application.Br.Core.ContainerObjects
{
   public abstract class BrExecutionTemplate
   {
      //context stuff
      public static BrExecutionTemplate Instance
      {
         get
         {
            // The cast throws InvalidCastException if the context holds an object of another type
            // under this key. Because the class is abstract with a protected constructor, the
            // context must supply a subclass.
            return (BrExecutionTemplate)BrExecutionContext.GetContextObject(typeof(BrExecutionTemplate));
         }
      }

      //dsrd Caching
      public DesignModel.DataStructures.Dsrd DsrdCache { get; set; }
      public bool AskCriteriaMessage { get; set; } = true;

      public DesignModel.DataStructures.Dsrd GlobalDsrd { get; set; } = null;

      public bool ExecutedFromEndUserMode { get; set; } = false;
      public bool UseCache { get; set; }

      public bool UseResultSetCompressionValueChanged { get; set; }
      //cached dsod path and dsod.bin
      public String GlobalFilePath { get; set; }
      public DesignModel.Dsod.DesignDsodTemplate GlobalTemplate { get; set; }
      public TemplateParamInput GlobalParam { get; set; }
      /// <summary>
      /// Nothing is stored here. Each read returns the parameter dictionary held by
      /// BrExecutionContext.ParameterUtil, so entries added or removed through this property change
      /// that shared dictionary.
      /// </summary>
      public Dictionary<string, ReportParameterValue> ParamInputs
      {
         get
         {
            return BrExecutionContext.ParameterUtil.ParamInputs;
         }
      }
      public List<ExplanationSheet> ExplanationSheets { get; set; } = new List<ExplanationSheet>();

      public List<IStringSerializer> EndUserModeAddedSheets { get; set; } = new List<IStringSerializer>();

      public List<IExcelWorksheet> ExcelSheetsToBeDeleted { get; set; } = new List<IExcelWorksheet>();

      public Dictionary<MetaDataItem, List<object>> BookSlicerValues { get; set; } = new Dictionary<MetaDataItem, List<object>>();

      public Dictionary<MetaDataItem, List<object>> BookSlicerSelectedValues { get; set; } = new Dictionary<MetaDataItem, List<object>>();

      /// <summary>
      /// Keyed by report sheet name. RemoveGeneratedReportSheetsAddExcelSheetsToRemoveList fills it
      /// with the slicer selections of each generated sheet it removes.
      /// </summary>
      public Dictionary<String, Dictionary<MetaDataItem, List<object>>> SlicerSelectionBackup { get; set; } = new Dictionary<string, Dictionary<MetaDataItem, List<object>>>();

      public Dictionary<String, IExcelWorksheet> CachedVisibleSheets { get; set; } = new Dictionary<string, IExcelWorksheet>();

      /// <summary>
      /// Maps an int dataset id to a List&lt;IReportSheet&gt;. RegisterDatasetFacts writes it and
      /// GetFactsUsing reads it.
      /// </summary>
      public Hashtable DatasetFacts { get; set; } = new Hashtable();
      public Dictionary<int, IDataSet> CachedDataSets = new Dictionary<int, IDataSet>();

      protected BrExecutionTemplate()
      {
      }

      public abstract void RestoreFromBackedUpSheetForDynamicStructures();

      /// <summary>
      /// Resets the generated-sheet count and list of every report sheet. Repeating sheets that are
      /// not the original are then taken out of the design report book, and their hidden Excel
      /// sheets are only queued in ExcelSheetsToBeDeleted, not deleted. Clearing the queue and
      /// SlicerSelectionBackup first means both hold only this call's sheets.
      /// </summary>
      public void RemoveGeneratedReportSheetsAddExcelSheetsToRemoveList()
      {
         List<IReportSheet> reportSheetsToBeRemoved = new List<IReportSheet>();
         Instance.ExcelSheetsToBeDeleted.Clear();
         reportSheetsToBeRemoved.Clear();
         foreach (IReportSheet reportSheet in BrDesignTemplate.Instance.ReportBook.ReportSheets)
         {
            reportSheet.GeneratedSheetsCount = 0;
            reportSheet.GeneratedSheetList.Clear();
            if(reportSheet.IsRepeatingSheet && !reportSheet.IsOriginalSheet)
            {
               reportSheetsToBeRemoved.Add(reportSheet);
            }
         }
         Instance.SlicerSelectionBackup.Clear();
         // Removal happens in a second loop because removing items from ReportSheets while the
         // first loop enumerates it would make the enumerator throw.
         foreach (IReportSheet reportSheet in reportSheetsToBeRemoved)
         {
            IExcelWorksheet excelSheet = BrDesignTemplate.Instance.GetHiddenSheet(reportSheet);
            // Dictionary.Add throws ArgumentException if two removed sheets share a SheetName.
            Instance.SlicerSelectionBackup.Add(reportSheet.SheetName, reportSheet.SheetSlicerSelectedValues);
            BrDesignTemplate.Instance.ReportBook.ReportSheets.Remove(reportSheet);
            Instance.ExcelSheetsToBeDeleted.Add(excelSheet);
         }
         
      }

      public abstract void ExecuteWithCachedDsrd(IReportLoaderOperations operations, IUiCallback uiCallback);

      public abstract void ExecuteReportOnLoad(IUiCallback uiCallback, IReportLoaderOperations operations);

      public abstract bool ProcessDsrdAndPrintReport(ref Exception exception, IReportLoaderOperations operations, Dsrd dsrd, DesignDsodTemplate dsodTemplate, List<IDataSetDefinitionGeneric> physicalDatasets, int reportDataSetCount, ReportGeneratorBase generatorBase, IReportLoaderOperations opearations);

      /// <summary>
      /// Records that reportSheet uses dataset setId. The list is created on first use, and a sheet
      /// already in it (compared by reference) is skipped. For example, registering sheet A for id
      /// 3 twice leaves DatasetFacts[3] as [A].
      /// </summary>
      public void RegisterDatasetFacts(int setId, IReportSheet reportSheet)
      {
         // A missing key makes the Hashtable indexer return null instead of throwing, which the
         // null check below depends on.
         List<IReportSheet> registeredFacts = (List<IReportSheet>)DatasetFacts[setId];
         if (registeredFacts == null)
         {
            registeredFacts = new List<IReportSheet>();
            DatasetFacts.Add(setId, registeredFacts);
         }
         foreach (IReportSheet registeredSheet in registeredFacts)
         {
            if (registeredSheet == reportSheet)
            {
               return;
            }
         }
         registeredFacts.Add(reportSheet);
      }

      /// <summary>
      /// Returns the registered list itself, so a caller that adds to it changes the registry. An
      /// unknown id gives a new empty list that is not stored.
      /// </summary>
      public List<IReportSheet> GetFactsUsing(IDataSet set)
      {
         List<IReportSheet> sheets = (List<IReportSheet>)DatasetFacts[set.Id];
         if (sheets == null)
         {
            return new List<IReportSheet>();
         }
         return sheets;
      }

      /// <summary>
      /// Hides and deletes each explanation sheet with Excel alerts switched off, then restores the
      /// caller's DisplayAlerts value. An exception on one sheet is swallowed so the loop moves on,
      /// and the list is cleared whether or not each delete worked.
      /// </summary>
      public void ClearExplanationSheets(IExcelApplication application)
      {
         bool displayAlerts = application.DisplayAlerts;
         application.DisplayAlerts = false;
         foreach (ExplanationSheet sheet in ExplanationSheets)
         {
            try
            {
               sheet.ExcelSheet.Visible = XlSheetVisibility.xlSheetHidden;
               sheet.ExcelSheet.Delete();
            }
            catch { }
         }
         ExplanationSheets.Clear();
         application.DisplayAlerts = displayAlerts;
      }

      /// <summary>
      /// Matches on the worksheet Name rather than object identity, so a different IExcelWorksheet
      /// wrapper for the same sheet is still found. Returns null if no sheet matches.
      /// </summary>
      public ExplanationSheet GetExplanationSheet(IExcelWorksheet excelSheet)
      {
         foreach (ExplanationSheet sheet in Instance.ExplanationSheets)
         {
            if(sheet.ExcelSheet.Name == excelSheet.Name)
            {
               return sheet;
            }
         }
         return null;
      }

      /// <summary>
      /// Rebuilds the list from the execution workbook. Each visible worksheet with no report sheet
      /// of the same name is stored as a string serializer holding its name, while hidden sheets
      /// and report sheets are skipped.
      /// </summary>
      public void AddEndUserModeAddedSheets()
      {
         Instance.EndUserModeAddedSheets.Clear();
         foreach (IExcelWorksheet sheet in BrSystemTemplate.Instance.ExcelApplication.ExecWb.WorkSheets)
         {
            if(sheet.Visible == XlSheetVisibility.xlSheetVisible &&  BrDesignTemplate.Instance.ReportBook.GetReportSheet(sheet.Name) == null)
            {
               IStringSerializer stringWrapper = SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
               stringWrapper.Value = sheet.Name;
               Instance.EndUserModeAddedSheets.Add(stringWrapper);
            }
         }
      }

      /// <summary>
      /// Counts the existing explanation sheets of this report sheet to get a starting suffix, then
      /// increases it until UniqueSheetName accepts the name. For example, sheet "Sales" with two
      /// explanation sheets first tries "Sales(2)"; if that name is taken, it tries "Sales(3)", and
      /// so on.
      /// </summary>
      public string GetNewDetailSheetName(IReportSheet reportSheet)
      {
         int sheetNumber = 0;
         foreach (ExplanationSheet sheet in Instance.ExplanationSheets)
         {
            if(sheet.ReportSheet == reportSheet)
            {
               sheetNumber++;
            }
         }

         string newSheetName = string.Format("{0}({1})", reportSheet.SheetName, sheetNumber.ToString());
         while (!BrDesignTemplate.Instance.UniqueSheetName(newSheetName))
         {
            sheetNumber++;
            newSheetName = string.Format("{0}({1})", reportSheet.SheetName, sheetNumber.ToString());
         }
         return newSheetName;
      }

      /// <summary>
      /// Deletes, by their stored names, the sheets recorded by AddEndUserModeAddedSheets, with
      /// alerts off as in ClearExplanationSheets. Names that no longer resolve to a sheet are
      /// skipped, and the list is emptied afterwards.
      /// </summary>
      public void ClearEndUserModeAddedSheets(IExcelApplication application)
      {
         bool displayAlerts = application.DisplayAlerts;
         application.DisplayAlerts = false;
         foreach (IStringSerializer wrapper in EndUserModeAddedSheets)
         {
            IExcelWorksheet sheet = application.GetExcelSheet(wrapper.Value);
            if(sheet != null)
            {
               sheet.Visible = XlSheetVisibility.xlSheetHidden;
               sheet.Delete();
            }
         }
         EndUserModeAddedSheets.Clear();
         application.DisplayAlerts = displayAlerts;
      }
   }
}
