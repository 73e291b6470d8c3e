/*
 * Holds the design model of one report worksheet and keeps it in step with the Excel sheet. That
 * model covers row and column design sections, per-cell criteria, write-back items and groups,
 * zoom-in and drill-down items, charts, and the report sections built at execution. Line edits
 * (InsertDeleteExcelLines), pasted design rows (PasteDesignRow) and copied cells (CopyDesignCell)
 * shift every cell-keyed table by the same signed offset, so the tables stay aligned with the
 * cells. During execution, ScanForDisplayItems fills a display-item table keyed by row section and
 * then column section. GetCombinedCriterias, AddUsedFactMaps and ProcessNonPivotDisplayItem then
 * read that table. Exchange writes or reads all of this through one serializer and rebinds the
 * worksheet according to the current report mode. Several methods set the static sort orders of
 * DesignRow and CellKey just before sorting, so those orders are shared state between calls.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Factory;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.Generation.Charts;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
	/// <summary>
	/// Every constructor that runs creates both design section roots, so DesignSectionRows and
	/// DesignSectionColumns are never null. The parameterless constructor leaves the sheet name and
	/// worksheet unset until Exchange or a setter supplies them.
	/// </summary>
	public class ReportSheet : IReportSheet, IReportSerializeable
	{
		/// <summary>
		/// Saved and matched by name in Exchange. It is taken from the worksheet at construction,
		/// and Rename refreshes it only for original or fixed sheets.
		/// </summary>
		private string mSheetName;
		/// <summary>
		/// Stays null unless loaded or assigned. ClearReportSheet does nothing while it is null,
		/// and Exchange uses it to bind the worksheet in Execute and Report mode.
		/// </summary>
		private string mHiddenSheetName;
		/// <summary>
		/// Exchange rebinds this worksheet by name after loading, and does so again for fixed
		/// sheets, so it can point to the visible sheet or to the hidden one.
		/// </summary>
		private IExcelWorksheet mDesignSheet;
		/// <summary>
		/// Execution-time sections, created by DefineReportSections or by Exchange when the file
		/// holds them. They are null before that, which ClearReportSheet and Exchange both check.
		/// </summary>
		private ReportSectionRoot mReportSectionColumns;
		private ReportSectionRoot mReportSectionRows;
		/// <summary>
		/// Created in the constructor and passed this sheet. The Insert, Delete and CopyFrom paths
		/// replace the rows inside it but never the root itself.
		/// </summary>
		private DesignSectionRoot mDesignSectionRows;
		private DesignSectionRoot mDesignSectionColumns;
		/// <summary>
		/// Zoom-in, drill-down and report link items are keyed by CellKey at the design cell.
		/// CopyFrom replaces the first two with clones of the source tables.
		/// </summary>
		private DrillDownDesignItems mDrillDownDesignItems = new DrillDownDesignItems();
		private ZoomInDesignItems mZoomInDesignItems = new ZoomInDesignItems();
		private ReportDesignLinkItems mReportDesignLinkItems = new ReportDesignLinkItems();
		/// <summary>
		/// Maps CellKey to Criterias. GetCellCriterias adds an empty entry on first access, so a
		/// key may exist with nothing set in it.
		/// </summary>
		private Hashtable mCellCriterias = new Hashtable();
		private Criterias mCriterias = new Criterias();
		/// <summary>
		/// Maps CellKey to WriteBackItem. Items can be empty; DeleteEmptyWriteBack removes those
		/// before saving.
		/// </summary>
		private Hashtable mWriteBackItems = new Hashtable();
		/// <summary>
		/// Maps WriteBackGroupKey to WriteBackGroup. The form of the key depends on
		/// BrStateUtil.ReportInProgress, so GetWriteBackGroup, Remove and
		/// ReCreateWriteBackGroupKeys must agree on it.
		/// </summary>
		private Hashtable mWriteBackGroups = new Hashtable();
		private UrlItems urlItems = new UrlItems();
		/// <summary>
		/// True until Exchange reads a repeating sheet flagged otherwise. Rename and
		/// ValidateSheetRepeatingItem act only on original sheets.
		/// </summary>
		private bool isOriginalSheet = true;
		private bool isProtected = false;
		private string sheetNamePrefix = "";
		private bool isUserHiddenSheet = false;
		/// <summary>
		/// Both maxima start at 1 and are saved and loaded by Exchange only.
		/// </summary>
		private int maxRowsAfterExecution = 1;
		private int maxColsAfterExecution = 1;
		private ReportSheet parentSheet;
        private bool isRepeatingSheet = false;
        private bool isCustomSheetName = false;
        private MetaDataItem repeatingItem;
        private bool isFixedSheet = false;
        private bool isFixedSheetRefreshPivots = false;
        private object repeatingValue;
        /// <summary>
        /// Holds a translated label, not a flag. SortRepeatingSheets sorts ascending only when this
        /// equals the same translated ascending label, and sorts descending for any other text.
        /// </summary>
        private string sheetSorting = Translations.Instance.MSGREPEATERSORTODERASC;
        private string parentSheetName;
        private bool sheetSlicerEnabled = false;
        private string sheetToHide;
        private List<IReportSheet> generatedSheetList = new List<IReportSheet>();
        private bool disabledForExecution = false;
        private bool isDynamicStructureUsed = false;
        /// <summary>
        /// Both tables map a name to a range string. Exchange reads them only when their element is
        /// present, and ClearReportSheet empties the executed-mode table.
        /// </summary>
        private Dictionary<string, string> designModeRanges = new Dictionary<string, string>();
        private Dictionary<string, string> executedModeRanges = new Dictionary<string, string>();
        private List<MetaDataItem> slicerItemList = new List<MetaDataItem>();
        /// <summary>
        /// Two levels: row DesignSection maps to a Hashtable, which maps column DesignSection to a
        /// List of DisplayItem. GetDisplayItems creates both levels lazily and returns the live
        /// list.
        /// </summary>
        private Hashtable mDisplayItems = new Hashtable();
        private List<CellKey> mCellListValuesGenInServer = new List<CellKey>();
        /// <summary>
        /// Maps the text of a data-table formula to int[4] {first row, first col, last row, last
        /// col} of its run of cells, as filled by CacheExcelDataTable.
        /// </summary>
        private Hashtable dataTableBeginEnd = new Hashtable();
        /// <summary>
        /// Maps the same formula text to its argument strings, split at commas.
        /// </summary>
        private Hashtable rowColInputCells = new Hashtable();
        private Dictionary<MetaDataItem, List<object>> sheetSlicerValues = new Dictionary<MetaDataItem, List<object>>();
        private Dictionary<MetaDataItem, List<object>> sheetSlicerSelectedValues = new Dictionary<MetaDataItem, List<object>>();
        private List<int> defaultValueRowsList = new List<int>();
        private List<int> dataValueRowsList = new List<int>();
        private Dictionary<HighlightMode, bool> buttonStates = new Dictionary<HighlightMode, bool>();


        /// <summary>
        /// Stores the pivots in a report so that the pivots can be refreshed based on the 
        /// chronological order in which the items are written to the excel sheet
        /// </summary>
        private ArrayList ReportPivotDisplayOrder;
        public Hashtable ReportPivotCollection = new Hashtable();
		/// <summary>
		/// Maps a pivot name to a helper for pivots on the design sheet that the report book does
		/// not know. ScanForNonBaDesignPivots rebuilds it.
		/// </summary>
		private Hashtable nonBaDesignPivotHelperCollection = new Hashtable();
        public Hashtable NonBaDesignPivotHelperCollection 
		{
			get { return nonBaDesignPivotHelperCollection; }
		}

		/// <summary>
		/// Stores the design charts
		/// </summary>
		private List<DesignChart> mCharts = new List<DesignChart>();
		/// <summary>
		/// Charts found on a chart sheet by ScanForCharts(IExcelChart).
		/// SetChartEquations(IExcelChart) searches only this list, while the worksheet overload
		/// searches mCharts.
		/// </summary>
		private List<DesignChart> mChartSheetCharts = new List<DesignChart>();

        private int generatedSheetsCount = 0;

        public List<IReportSheet> GeneratedSheetList
        {
            get { return generatedSheetList; }
            set { generatedSheetList = value; }
        }
        
		/// <summary>
		/// Creates a sheet with no worksheet and no name. The caller or Exchange must bind
		/// ExcelDesignSheet before any method that touches Excel runs.
		/// </summary>
		internal ReportSheet()
		{
			mDesignSectionRows = new DesignSectionRoot(this, DesignType.DesignRows);
			mDesignSectionColumns = new DesignSectionRoot(this, DesignType.DesignColumns);
		}
		/// <summary>
		/// Delegates to the worksheet constructor with args.Sheet, so the name is taken from that
		/// worksheet.
		/// </summary>
		internal ReportSheet(ReportSheetConstructorArgs args) : this(args.Sheet)
		{
		}
		/// <summary>
		/// The sheet name starts as the worksheet's current name. It is not kept in step with later
		/// renames except through Rename.
		/// </summary>
		public ReportSheet(IExcelWorksheet designSheet)
		{
			mSheetName = designSheet.Name;
			mDesignSheet = designSheet;
			mDesignSectionRows = new DesignSectionRoot(this, DesignType.DesignRows);
			mDesignSectionColumns = new DesignSectionRoot(this, DesignType.DesignColumns);
		}

        public bool IsCustomSheetName
        {
            get { return isCustomSheetName; }
            set { isCustomSheetName = value; }
        }

        public int GeneratedSheetsCount
        {
            get { return generatedSheetsCount; }
            set { generatedSheetsCount = value; }
        }

        public string SheetNamePrefix
        {
            get { return sheetNamePrefix; }
            set { sheetNamePrefix = value; }
        }

        public int MaxColsAfterExecution
        {
            get { return maxColsAfterExecution; }
            set { maxColsAfterExecution = value; }
        }

        public int MaxRowsAfterExecution
        {
            get { return maxRowsAfterExecution; }
            set { maxRowsAfterExecution = value; }
        }

        public object[,] SheetFormulaArray { get; set; }

        public bool IsDesignSizeRepeaterBased { get; set; }

        public bool DisabledForExecution
        {
            get { return disabledForExecution; }
            set { disabledForExecution = value; }
        }

        public IVirtualExcelSheet VirtualExcelSheet { get; set; }

        public string SheetToHide
        {
            get { return sheetToHide; }
            set { sheetToHide = value; }
        }

        public Hashtable RowColInputCells
        {
            get { return rowColInputCells; }
        }

        public Hashtable DataTableBeginEnd
        {
            get { return dataTableBeginEnd; }
        }

        public List<MetaDataItem> SlicerItemList
        {
            get { return slicerItemList; }
            set { slicerItemList = value; }
        }

        public Dictionary<MetaDataItem, List<object>> SheetSlicerValues
        {
            get { return sheetSlicerValues; }
            set { sheetSlicerValues = value; }
        }

        public Dictionary<MetaDataItem, List<object>> SheetSlicerSelectedValues
        {
            get { return sheetSlicerSelectedValues; }
            set { sheetSlicerSelectedValues = value; }
        }

        public List<int> DefaultValueRowsList
        {
            get { return defaultValueRowsList; }
            set { defaultValueRowsList = value; }
        }

        public List<int> DataValueRowsList
        {
            get { return dataValueRowsList; }
            set { dataValueRowsList = value; }
        }

        public Dictionary<HighlightMode, bool> ButtonStates
        {
            get { return buttonStates; }
            set { buttonStates = value; }
        }

		/// <summary>
		/// Rebuilds the helper table from scratch: every pivot on the design sheet whose name is
		/// not in the report book's pivot collection gets an entry. Each entry stores the pivot's
		/// source data, converted to the local-language form of the Excel application.
		/// </summary>
		public void ScanForNonBaDesignPivots()
		{
			NonBaDesignPivotHelperCollection.Clear();
			// The type test also fails when PivotTables is null, in which case the table is left
			// empty.
			if (ExcelDesignSheet.PivotTables is IExcelPivotTables)
			{
				foreach (IExcelPivotTable excelPivot in (IEnumerable)((IExcelPivotTables) ExcelDesignSheet.PivotTables))
				{ 
					// A COM error while reading one pivot skips only that pivot, and the scan
					// continues with the next one.
					try
					{
						if (!BrDesignTemplate.Instance.ReportBook.PivotCollection.Contains(excelPivot.Name))
						{
							NonBaDesignPivotHelper nonBrDesignPivotItem = new NonBaDesignPivotHelper(excelPivot);
							string sourceData = excelPivot.SourceData.ToString();
							sourceData = BrSystemTemplate.Instance.ExcelApplication.FormatSourceDataForLocalLanguage(sourceData);
							nonBrDesignPivotItem.EndUserDataSource = sourceData;
							NonBaDesignPivotHelperCollection.Add(excelPivot.Name, nonBrDesignPivotItem);
						}
					}
					catch (System.Runtime.InteropServices.COMException)
					{ }
				}
			}
		}
		/// <summary>
		/// Makes this sheet a copy of the source's design: criteria, design rows and columns,
		/// write-back items, zoom-in and drill-down tables, and the repeating, fixed and slicer
		/// settings. sourceIn must be a ReportSheet, because its private fields are read directly.
		/// sheetRepeaters is passed on to the DesignRow copies and decides how user-modified
		/// write-back key values are carried over.
		/// </summary>
		public void CopyFrom(IReportSheet sourceIn, bool createDisplayItems, bool sheetRepeaters = false)
		{
			ReportSheet source = sourceIn as ReportSheet;
			mDisplayItems.Clear();

			// Each criteria set is copied into a new Criterias, so later edits on either sheet
			// stay separate. The table is not cleared first, so keys the source lacks keep their
			// current entries here.
			foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in source.mCellCriterias.Keys)
			{
				Criterias value = source.mCellCriterias[key] as Criterias;
				Criterias criteria = new Criterias();
				criteria.CopyFrom(value);
				mCellCriterias[key] = criteria;
			}
			mCriterias.CopyFrom(source.Criterias as Criterias);
			
			// Rows are rebuilt rather than shared, each new DesignRow pointing at this sheet's
			// section root. The copied rows keep the source's Id and FirstLine.
			mDesignSectionRows.DesignRows.Clear();
			foreach (DesignRow row in source.mDesignSectionRows.DesignRows)
			{
				DesignRow rowCopy = new DesignRow(row.Id, row, mDesignSectionRows, row.FirstLine, sheetRepeaters);
				mDesignSectionRows.Add(rowCopy);
			}
			mDesignSectionColumns.DesignRows.Clear();
			foreach (DesignRow col in source.mDesignSectionColumns.DesignRows)
			{
				DesignRow colCopy = new DesignRow(col.Id, col, mDesignSectionColumns, col.FirstLine ,sheetRepeaters);
				mDesignSectionColumns.Add(colCopy);
			}
			// Only non-empty items are copied. Set places each copy into a group of this sheet,
			// which the key-value copy below relies on.
			mWriteBackItems.Clear();
			mWriteBackGroups.Clear();
			foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in source.mWriteBackItems.Keys)
			{
				WriteBackItem item = source.mWriteBackItems[key] as WriteBackItem;
				if (!item.IsEmpty)
				{
					WriteBackItem itemCopy = new WriteBackItem(this, item.RowIndex, item.ColIndex);
					itemCopy.Set(item.FactItem, item.FactMap, false, item.Group);
                    itemCopy.SwapNumericSignReport = item.SwapNumericSignReport;
                    itemCopy.SwapNumericSignWriteback = item.SwapNumericSignWriteback;
					mWriteBackItems[key] = itemCopy;
					// With sheet repeaters, user-modified key values are copied item by item, from
					// the source item's group to the copy's group.
					if (sheetRepeaters)
					{
						SetUserModifiedKeyValues(item.Group as WriteBackGroup, itemCopy.Group as WriteBackGroup);
                    }
				}
			}
			// Otherwise values are copied per group key. The destination is looked up under the
			// same key, so the item copies above must already have created that group here.
			if(!sheetRepeaters)
			{
				foreach (WriteBackGroupKey key in source.mWriteBackGroups.Keys)
				{
					WriteBackGroup sourceGroup = source.mWriteBackGroups[key] as WriteBackGroup;
					WriteBackGroup destinationGroup = this.mWriteBackGroups[key] as WriteBackGroup;
					SetUserModifiedKeyValues(sourceGroup, destinationGroup);
				}
			}

			// Clone gives this sheet its own zoom-in and drill-down tables. Clearing first only
			// empties the old tables before they are replaced.
			mZoomInDesignItems.ZoomInItems.Clear();
			mZoomInDesignItems = source.ZoomInDesign.Clone();  
			mDrillDownDesignItems.DrillDownItems.Clear();
			mDrillDownDesignItems = source.DrillDownDesign.Clone();  

			// The section roots recompute their layout after their rows were replaced.
			mDesignSectionColumns.Calc();
			mDesignSectionRows.Calc();

			if (createDisplayItems)
			{
				(this.DesignSectionColumns as DesignSectionRoot).SetReportSheet(this);
				(this.DesignSectionRows as DesignSectionRoot).SetReportSheet(this);
				
				// Each inner table is added by reference, so both sheets then share the same
				// display-item lists. The keys are the source's DesignSection objects, not this
				// sheet's.
				foreach (DesignSection key in source.mDisplayItems.Keys)
				{
					Hashtable valueTable = new Hashtable();
					valueTable = (Hashtable)source.mDisplayItems[key];
					mDisplayItems.Add(key, valueTable);
				}
			}
            
			// The repeating item itself is shared, not copied; only the reference moves over.
			this.isRepeatingSheet = source.isRepeatingSheet;
            this.repeatingItem = source.repeatingItem;
            this.sheetSorting = source.sheetSorting;
            this.isCustomSheetName = source.isCustomSheetName;
            this.sheetNamePrefix = source.sheetNamePrefix;
            this.isFixedSheet = source.IsFixedSheet;
            this.isFixedSheetRefreshPivots = source.IsFixedSheetRefreshPivots;
			
            // SetFixedSheetColors paints the tab of BrStateUtil.CurrentReportSheet, not of this
            // sheet. With setToDefault false, a false flag leaves the tab as it is, so these calls
            // can only turn it yellow. The second call does so when the source is disabled for
            // execution.
            SetFixedSheetColors(isFixedSheet, false);
			SetFixedSheetColors(source.DisabledForExecution ,false);

            this.disabledForExecution = source.DisabledForExecution;
            this.sheetSlicerEnabled = source.SheetSlicerEnabled;
            // Slicer items are appended, so items already in this sheet's list stay.
            foreach (var slicerItem in source.SlicerItemList)
            {
                slicerItemList.Add(slicerItem);
            }
		}
		public void PasteDesignRow(IDesignRow copiedDesignRow, int newLineNo)
		{
			/*newLineNo is the lineNo of the new design row*/
			int offSet = newLineNo - copiedDesignRow.FirstLine;
			try
			{
				this.PasteWriteBackItems(copiedDesignRow as DesignRow, offSet);
				this.PasteZoomInAndDrillDownItems(copiedDesignRow as DesignRow, offSet);
				this.PasteCellCriteria(copiedDesignRow as DesignRow, offSet);
			}
			catch (Exception e)
			{
				ErrorManager.Report(e);
			}
		}

		/// <summary>
		/// Acts only on fixed sheets, because IsFixedSheetRefreshPivots returns false whenever the
		/// sheet is not fixed.
		/// </summary>
		public void SetPivotTableRefreshOnLoad()
		{
			//Set the refreshonfilechange option for the pivottable in execution mode if 
			//the pivot table refreshing is enabled by the user profile setting
			if(this.IsFixedSheetRefreshPivots)
			{
				mDesignSheet.SetPivotTableRefreshOnLoad();
			}
		}
        
		public void InsertDeleteExcelLines(int lineNo, int noofLines, DesignType lineType, bool autoInsertForDynamicStructures = false)
		{
			if (lineNo < 1)
				return;
			if (lineType.Equals(DesignType.DesignRows))
			{
				if (noofLines > 0)
					InsertExcelLines(lineNo, noofLines, mDesignSectionRows, autoInsertForDynamicStructures);
				else
					DeleteExcelLines(lineNo, noofLines, mDesignSectionRows, autoInsertForDynamicStructures);
			}
			else if (lineType.Equals(DesignType.DesignColumns))
			{
				if (noofLines > 0)
					InsertExcelLines(lineNo, noofLines, mDesignSectionColumns, autoInsertForDynamicStructures);
				else
					DeleteExcelLines(lineNo, noofLines, mDesignSectionColumns, autoInsertForDynamicStructures);
			}
			else
				return;


			// The cell-keyed tables move only after the design rows have moved, using the same
			// lineNo and signed count. Dropping any one of these calls would leave that table
			// pointing at the old cells.
			this.MoveWriteBackItems(lineType, lineNo, noofLines);
			this.MoveCellCriteria(lineType, lineNo, noofLines);
			this.MoveZoomInAndDrillDownItems(lineType, lineNo, noofLines);
		}
        
		/// <summary>
		/// Works on BrStateUtil.CurrentReportSheet, not on this sheet, and does nothing when no
		/// current sheet is set. A fixed sheet gets a light goldenrod yellow tab, setToDefault
		/// resets the tab to white, and otherwise the color is left unchanged.
		/// </summary>
		public void SetFixedSheetColors(bool isFixedSheet , bool setToDefault)
		{
			ReportSheet currectReportSheet = BrStateUtil.CurrentReportSheet as ReportSheet;
			if (currectReportSheet != null)
			{
				if (isFixedSheet)
				{
					currectReportSheet.ExcelDesignSheet.Tab.Color = Color.LightGoldenrodYellow;
				}
				else if(setToDefault)
				{
					currectReportSheet.ExcelDesignSheet.Tab.Color = Color.White;
				}
			}
		}

		/// <summary>
		/// Same scheme as SetFixedSheetColors on the current report sheet, with light gray for a
		/// disabled sheet.
		/// </summary>
		public void SetDisabledSheetColors(bool isDisabledSheet , bool setToDefault)
		{
			ReportSheet currectReportSheet = BrStateUtil.CurrentReportSheet as ReportSheet;
			if (currectReportSheet != null)
			{
				if (isDisabledSheet)
				{
					currectReportSheet.ExcelDesignSheet.Tab.Color = Color.LightGray;
				}
				else if (setToDefault)
				{
					currectReportSheet.ExcelDesignSheet.Tab.Color = Color.White;
				}
			}
		}


		/// <summary>
		/// Shifts and stretches design rows for an insertion of noofLines lines at lineNo. Rows are
		/// visited in descending order by setting the static DesignRow.SortOrder before the sort,
		/// which also changes the order seen by any later sort of DesignRows. A row that is changed
		/// is rebuilt as a copy and stored back at its index. If Calc throws, the error is reported
		/// and the original row stays.
		/// </summary>
		private void InsertExcelLines(int lineNo, int noofLines, DesignSectionRoot designSectionRoot, bool autoInsertForDynamicStr = false)
		{
			int insertLocation = lineNo;
			List<IDesignRow> designRowList = designSectionRoot.DesignRows.ToList<IDesignRow>();
			DesignRow.SortOrder = SortOrder.Desc;
			designRowList.Sort();
            
			foreach (DesignRow row in designRowList)
			{
				// The insertion falls strictly inside the row, below its first line; inserting
				// exactly at FirstLine falls to the else branch and moves the whole row. Example:
				// row 5-10 with 3 lines inserted at 8 gives repeater 7-9 → 7-12, repeater 9-10 →
				// 12-13, and the row's own span is recomputed by Calc.
				if (row.FirstLine < insertLocation && insertLocation <= row.LastLine)
				{
					// With autoInsertForDynamicStr set, rows that contain the insertion point are
					// left alone; only rows below it move and rows ending just above it grow.
					if (!autoInsertForDynamicStr)
					{
						int index = designSectionRoot.DesignRows.IndexOf(row);
						DesignRow tempRow = new DesignRow(row.Id, row, row.Parent as DesignSectionRoot, row.FirstLine, false);
						tempRow.Name = row.Name;
						foreach (DesignSectionRepeater repeater in tempRow.Repeaters)
						{
							if (repeater.FirstLine < insertLocation && insertLocation <= repeater.LastLine)
							{
								repeater.LastLine = repeater.LastLine + noofLines;
								repeater.Calc();
							}
							else if(repeater.FirstLine >= insertLocation)
							{
								repeater.FirstLine = repeater.FirstLine + noofLines;
								repeater.LastLine = repeater.LastLine + noofLines;
								repeater.Calc();
							}
							else if (insertLocation == repeater.LastLine + 1)
							{
								repeater.LastLine = repeater.LastLine + noofLines;
								repeater.Calc();
							}
						}
						try
						{
							tempRow.Calc();
							designSectionRoot.DesignRows[index] = tempRow;
						}
						catch (Exception ex)
						{
							Weltador.Application.Br.Core.ErrorHandling.ErrorManager.Report(ex);
						}
					}
				}
				else
				{
					// Rows starting at or below the insertion point move down whole, for example a
					// row 12-15 moved by 3 becomes 15-18.
					if (row.FirstLine >= insertLocation)
					{
						try
						{
							row.MoveDesignRow(noofLines);
						}
						catch (Exception ex)
						{
							Weltador.Application.Br.Core.ErrorHandling.ErrorManager.Report(ex);
						}
					}
					else if (insertLocation == row.LastLine + 1)
					{
						if (autoInsertForDynamicStr)
						{
							int index = designSectionRoot.DesignRows.IndexOf(row);
							DesignRow tempRow = new DesignRow(row.Id, row, row.Parent as DesignSectionRoot, row.FirstLine, false);
							tempRow.Name = row.Name;
							foreach (DesignSectionRepeater repeater in tempRow.Repeaters)
							{
								if (repeater.FirstLine < insertLocation && insertLocation <= repeater.LastLine)
								{
									repeater.LastLine = repeater.LastLine + noofLines;
									repeater.Calc();
								}
								else if (repeater.FirstLine >= insertLocation)
								{
									repeater.FirstLine = repeater.FirstLine + noofLines;
									repeater.LastLine = repeater.LastLine + noofLines;
									repeater.Calc();
								}
								else if (insertLocation == repeater.LastLine + 1)
								{
									repeater.LastLine = repeater.LastLine + noofLines;
									repeater.Calc();
								}
							}
							try
							{
								tempRow.Calc();
								designSectionRoot.DesignRows[index] = tempRow;
							}
							catch (Exception ex)
							{
								Weltador.Application.Br.Core.ErrorHandling.ErrorManager.Report(ex);
							}
						}
					}
				}
			}
        }

		private void DeleteExcelLines(int lineNo, int noofLines, DesignSectionRoot designSectionRoot, bool autoInsertForDynamicStructures = false)
		{
			int deleteLocationStart = lineNo;
			int deleteLocationEnd = lineNo + (-1 * noofLines) - 1;
			List<DesignRow> list = new List<DesignRow>();

			List<IDesignRow> designRowList = designSectionRoot.DesignRows.ToList<IDesignRow>();
			DesignRow.SortOrder = SortOrder.Asc;
			designRowList.Sort();
			
			foreach (DesignRow row in designRowList)
			{
				// The deletion lies wholly above the row, so the row moves up by the negative
				// count.
				if (deleteLocationStart < row.FirstLine && deleteLocationEnd < row.FirstLine)
				{
					try
					{
						row.MoveDesignRow(noofLines);
					}
					catch (Exception ex)
					{
						Weltador.Application.Br.Core.ErrorHandling.ErrorManager.Report(ex);
					}
				}
				//case 2 , the whole design row is removed
				else if (deleteLocationStart <= row.FirstLine && row.LastLine<= deleteLocationEnd)
				{
					//marked to delete
					if (!autoInsertForDynamicStructures)
					{
						list.Add(row);
					}
				}
				//case 3 an internal segment of the parent group
				else if (row.FirstLine <= deleteLocationStart && deleteLocationEnd <= row.LastLine)
				{
					if (!autoInsertForDynamicStructures)
					{
						int index = designSectionRoot.DesignRows.IndexOf(row);
						DesignRow tempRow = new DesignRow(row.Id, row, row.Parent as DesignSectionRoot, row.FirstLine, false);
						tempRow.Name = row.Name;
						ArrayList repeatersToRemove = new ArrayList();
						foreach (DesignSectionRepeater repeater in tempRow.Repeaters)
						{
							// The repeater starts below the deleted lines, so it only shifts up.
							if (deleteLocationStart < repeater.FirstLine && deleteLocationEnd < repeater.FirstLine)
							{
								repeater.FirstLine += noofLines;
								repeater.LastLine += noofLines;
								repeater.Calc();
							}
							else if (deleteLocationStart <= repeater.FirstLine && repeater.LastLine <= deleteLocationEnd)
								repeatersToRemove.Add(repeater);
							else if (repeater.FirstLine <= deleteLocationStart && deleteLocationEnd <= repeater.LastLine)
							{
								//case5 removing an internal segment of the repeater
								repeater.LastLine += noofLines;
								repeater.Calc();
							}
							else if (deleteLocationStart < repeater.FirstLine && deleteLocationEnd < repeater.LastLine)
							{
								repeater.FirstLine = deleteLocationStart;
								repeater.LastLine += noofLines;
								repeater.Calc();
							}
							else if (deleteLocationStart > repeater.FirstLine && deleteLocationEnd > repeater.LastLine)
							{
								//case 6 just remove the chopped off upper part of the lastline of the repeater
								repeater.LastLine = deleteLocationStart - 1;
								repeater.Calc();
							}
						}
						// Repeaters are removed only after the loop, because removing them from
						// tempRow.Repeaters while enumerating it would break the enumeration.
						try
						{
							foreach (DesignSectionRepeater repeater in repeatersToRemove)
								tempRow.Repeaters.Remove(repeater);
							repeatersToRemove.Clear();
							tempRow.Calc();
							designSectionRoot.DesignRows[index] = tempRow;
						}
						catch (Exception ex)
						{
							Weltador.Application.Br.Core.ErrorHandling.ErrorManager.Report(ex);
						}
					}
				}
				else if (deleteLocationStart < row.FirstLine && deleteLocationEnd < row.LastLine)
				{
					if (!autoInsertForDynamicStructures)
					{
						int index = designSectionRoot.DesignRows.IndexOf(row);
						DesignRow tempRow = new DesignRow(row.Id, row, row.Parent as DesignSectionRoot, row.FirstLine, false);
						tempRow.Name = row.Name;
						ArrayList repeatersToRemove = new ArrayList();
						foreach (DesignSectionRepeater repeater in tempRow.Repeaters)
						{
							if (deleteLocationStart < repeater.FirstLine && deleteLocationEnd <= repeater.FirstLine)
							{
								repeater.FirstLine += noofLines;
								repeater.LastLine += noofLines;
								repeater.Calc();
							}
							else if (deleteLocationStart <= repeater.FirstLine && repeater.LastLine <= deleteLocationEnd)
								repeatersToRemove.Add(repeater);
							else if (repeater.FirstLine <= deleteLocationStart && deleteLocationEnd <= repeater.LastLine)
							{
								repeater.LastLine += noofLines;
								repeater.Calc();
							}
							else if (deleteLocationStart < repeater.FirstLine && deleteLocationEnd < repeater.LastLine)
							{
								repeater.FirstLine = deleteLocationStart;
								repeater.LastLine += noofLines;
								repeater.Calc();
							}

						}
						try
						{
							foreach (DesignSectionRepeater repeater in repeatersToRemove)
								tempRow.Repeaters.Remove(repeater);
							repeatersToRemove.Clear();
							tempRow.Calc();
							designSectionRoot.DesignRows[index] = tempRow;
						}
						catch (Exception ex)
						{
							Weltador.Application.Br.Core.ErrorHandling.ErrorManager.Report(ex);
						}
					}
				}
				else if (deleteLocationStart > row.FirstLine && deleteLocationEnd > row.LastLine)
				{
					if (autoInsertForDynamicStructures)
					{
						int index = designSectionRoot.DesignRows.IndexOf(row);
						DesignRow tempRow = new DesignRow(row.Id, row, row.Parent as DesignSectionRoot, row.FirstLine, false);
						tempRow.Name = row.Name;
						ArrayList repeatersToRemove = new ArrayList();
						foreach (DesignSectionRepeater repeater in tempRow.Repeaters)
						{
							if (deleteLocationStart < repeater.FirstLine && deleteLocationEnd <= repeater.FirstLine)
							{
								repeater.FirstLine += noofLines;
								repeater.LastLine += noofLines;
								repeater.Calc();
							}
							else if (deleteLocationStart <= repeater.FirstLine && repeater.LastLine <= deleteLocationEnd)
								repeatersToRemove.Add(repeater);
							else if (repeater.FirstLine <= deleteLocationStart && deleteLocationEnd <= repeater.LastLine)
							{
								repeater.LastLine += noofLines;
								repeater.Calc();
							}
							else if (deleteLocationStart > repeater.FirstLine && deleteLocationEnd > repeater.LastLine && deleteLocationStart <= repeater.LastLine)
							{
								repeater.LastLine = deleteLocationStart - 1;
								repeater.Calc();
							}
						}
						try
						{
							foreach (DesignSectionRepeater repeater in repeatersToRemove)
								tempRow.Repeaters.Remove(repeater);
							repeatersToRemove.Clear();
							tempRow.Calc();
							designSectionRoot.DesignRows[index] = tempRow;
						}
						catch (Exception ex)
						{
							Weltador.Application.Br.Core.ErrorHandling.ErrorManager.Report(ex);
						}
					}
				}
			}

			foreach (DesignRow designRow in list)
			{
				designSectionRoot.DesignRows.Remove(designRow);
			}
			// OrderDesignRows runs only when rows were actually removed.
			if (list.Count > 0)
			{
				designSectionRoot.OrderDesignRows();
			}
			list.Clear();
        }

		/// <summary>
		/// offSet is the same signed count passed to InsertDeleteExcelLines. For an insertion,
		/// deletedLineEnd falls below lineNo (lineNo 10 and offSet 3 give 6), so no key counts as
		/// deleted and every key at or after lineNo moves. The key order from GetAllCellsAfterLine
		/// ensures a moved item never lands on a key still waiting to move, which would make
		/// Hashtable.Add throw.
		/// </summary>
		private void MoveWriteBackItems(DesignType designLineType, int lineNo, int offSet)
		{
			List<Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey> allCellKeyAfterDeletedLine = this.GetAllCellsAfterLine(lineNo, offSet, designLineType, mWriteBackItems);
			int deletedLineStart = lineNo;
			int deletedLineEnd = lineNo + (-1 * offSet) - 1;
			foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey cellKey in allCellKeyAfterDeletedLine)
			{
				int newRowIndex = 0;
				int newColIndex = 0;
				WriteBackItem itemCopy;
				if (designLineType == DesignType.DesignRows)
				{
					// Items inside the deleted lines are dropped together with their group
					// membership, if they have one.
					if (deletedLineStart <= cellKey.RowIndex && cellKey.RowIndex <= deletedLineEnd)
					{
						WriteBackItem item = mWriteBackItems[cellKey] as WriteBackItem;
						if (item != null && item.Group != null)
						{
							item.RemoveFromGroup();
						}
						mWriteBackItems.Remove(cellKey);
						continue;
					}
					else
					{
						newRowIndex = cellKey.RowIndex + offSet;
						newColIndex = cellKey.ColIndex;
					}
				}
				else
				{
					if (deletedLineStart <= cellKey.ColIndex && cellKey.ColIndex <= deletedLineEnd)
					{
						WriteBackItem item = mWriteBackItems[cellKey] as WriteBackItem;
						if (item != null && item.Group != null)
						{
							item.RemoveFromGroup();
						}
						mWriteBackItems.Remove(cellKey);
						continue;
					}
					else
					{
						newRowIndex = cellKey.RowIndex;
						newColIndex = cellKey.ColIndex + offSet;
					}
				}
				// The existing item is relocated rather than copied: its stored location is
				// updated first, then it is put under the new key and the old key is removed.
				itemCopy = this.GetWriteBackItem(cellKey.RowIndex, cellKey.ColIndex, false) as WriteBackItem;
				itemCopy.SetLocation(this, newRowIndex, newColIndex);
				mWriteBackItems.Add(new CellKey(newRowIndex, newColIndex), itemCopy);
				mWriteBackItems.Remove(cellKey);
			}
		}
		/// <summary>
		/// Same shifting scheme as MoveWriteBackItems. Criteria on deleted lines are dropped, and
		/// the others are re-keyed by offSet. The indexer assignment overwrites any entry already
		/// at the new key.
		/// </summary>
		private void MoveCellCriteria(DesignType designLineType, int lineNo, int offSet)
		{
			List<Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey> allCellKeyAfterDeletedLine = this.GetAllCellsAfterLine(lineNo, offSet, designLineType, mCellCriterias);
			int deletedLineStart = lineNo;
			int deletedLineEnd = lineNo + (-1 * offSet) - 1;
			foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in allCellKeyAfterDeletedLine)
			{
				Criterias value = (Criterias)mCellCriterias[key];
				int newRowIndex = 0;
				int newColIndex = 0;
				if (designLineType == DesignType.DesignRows)
				{
					if (deletedLineStart <= key.RowIndex && key.RowIndex <= deletedLineEnd)
					{
						mCellCriterias.Remove(key);
						continue;
					}
					else
					{
						newRowIndex = key.RowIndex + offSet;
						newColIndex = key.ColIndex;
					}
				}
				else
				{
					if (deletedLineStart <= key.ColIndex && key.ColIndex <= deletedLineEnd)
					{
						mCellCriterias.Remove(key);
						continue;
					}
					else
					{
						newRowIndex = key.RowIndex;
						newColIndex = key.ColIndex + offSet;
					}
				}
				Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey newCellKey = new CellKey(newRowIndex, newColIndex);
				mCellCriterias[newCellKey] = value;
				mCellCriterias.Remove(key);
			}
		}
		/// <summary>
		/// Zoom-in and drill-down tables are shifted separately with the same rules, and each is
		/// skipped when it is empty. Every moved entry is fetched, added under its new key, and
		/// then its old key is removed.
		/// </summary>
		private void MoveZoomInAndDrillDownItems(DesignType designLineType, int lineNo, int offSet)
		{
			int deletedLineStart = lineNo;
			int deletedLineEnd = lineNo + (-1 * offSet) - 1;

			if (mZoomInDesignItems.ZoomInItems.Count > 0)
			{
				List<Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey> allCellKeyAfterDeletedLine = this.GetAllCellsAfterLine(lineNo, offSet, designLineType, mZoomInDesignItems.ZoomInItems);

				foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in allCellKeyAfterDeletedLine)
				{
					int newRowIndex = 0;
					int newColIndex = 0;
					if (designLineType == DesignType.DesignRows)
					{
						if (deletedLineStart <= key.RowIndex && key.RowIndex <= deletedLineEnd)
						{
							mZoomInDesignItems.ZoomInItems.Remove(key);
							continue;
						}
						else
						{
							newRowIndex = key.RowIndex + offSet;
							newColIndex = key.ColIndex;
						}
					}
					else
					{
						if (deletedLineStart <= key.ColIndex && key.ColIndex <= deletedLineEnd)
						{
							mZoomInDesignItems.ZoomInItems.Remove(key);
							continue;
						}
						else
						{
							newRowIndex = key.RowIndex;
							newColIndex = key.ColIndex + offSet;
						}
					}
					ZoomInDesignItem item = mZoomInDesignItems.GetZoomInDisplayItems(key, false);
					mZoomInDesignItems.AddZoomInDisplayItems(newRowIndex, newColIndex, item);
					mZoomInDesignItems.ZoomInItems.Remove(key);
				}
			}

			if (mDrillDownDesignItems.DrillDownItems.Count > 0)
			{
				List<Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey> allCellKeyAfterDeletedLine = this.GetAllCellsAfterLine(lineNo, offSet, designLineType, mDrillDownDesignItems.DrillDownItems);

				foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in allCellKeyAfterDeletedLine)
				{
					int newRowIndex = 0;
					int newColIndex = 0;
					if (designLineType == DesignType.DesignRows)
					{
						if (deletedLineStart <= key.RowIndex && key.RowIndex <= deletedLineEnd)
						{
							mDrillDownDesignItems.DrillDownItems.Remove(key);
							continue;
						}
						else
						{
							newRowIndex = key.RowIndex + offSet;
							newColIndex = key.ColIndex;
						}
					}
					else
					{
						if (deletedLineStart <= key.ColIndex && key.ColIndex <= deletedLineEnd)
						{
							mDrillDownDesignItems.DrillDownItems.Remove(key);
							continue;
						}
						else
						{
							newRowIndex = key.RowIndex;
							newColIndex = key.ColIndex + offSet;
						}
					}
					DrillDownDesignItem item = mDrillDownDesignItems.GetDrillDownDisplayItems(key, false);
					mDrillDownDesignItems.AddDrillDownDisplayItems(newRowIndex, newColIndex, item);
					mDrillDownDesignItems.DrillDownItems.Remove(key);
				}
			}
		}
		/// <summary>
		/// Copies the write-back items of the groups that belong to the copied design row or
		/// column, by matching the group's DesignRow or DesignColumn to the source row's Id.
		/// WriteBackGroups returns only groups with members, so empty groups are skipped. A target
		/// cell that already holds a write-back item makes Add throw, and PasteDesignRow reports
		/// that.
		/// </summary>
		private void PasteWriteBackItems(DesignRow sourceRow, int offSet)
		{
			//start with the writeback  
			if (sourceRow.ReportSheet.WriteBackGroups.Count > 0)
			{
				foreach (WriteBackGroup wbGroup in new ArrayList(sourceRow.ReportSheet.WriteBackGroups))
				{
					if (sourceRow.DesignType == DesignType.DesignRows)
					{
						if (wbGroup.DesignRow != sourceRow.Id)
						{
							continue;
						}
						bool first = true;
						// Members are read from a snapshot, so membership changes made while
						// copying into this sheet do not disturb the loop.
						foreach (WriteBackItem item in new ArrayList(wbGroup.Members))
						{
							Weltador.Application.Br.Core.UiHelpers.Location itemLocation = item.Location;
							WriteBackItem itemCopy = new WriteBackItem();
							itemCopy.Copy(item, itemLocation.RowIndex + offSet, itemLocation.ColIndex, this);
                            itemCopy.SwapNumericSignReport = item.SwapNumericSignReport;
                            itemCopy.SwapNumericSignWriteback = item.SwapNumericSignWriteback;

							mWriteBackItems.Add(new CellKey(itemCopy.Location.RowIndex, itemCopy.Location.ColIndex), itemCopy);
							// Key values are copied only once per group, through the first copy's
							// group, because all copies of one group are expected to land in the
							// same new group.
							if (first)
							{
								SetUserModifiedKeyValues(wbGroup, itemCopy.Group as WriteBackGroup);
								first = false;
							}
						}
					}
					else
					{
						if (wbGroup.DesignColumn != sourceRow.Id)
						{
							continue;
						}
						bool first = true;
						foreach (WriteBackItem item in new ArrayList(wbGroup.Members))
						{
							Weltador.Application.Br.Core.UiHelpers.Location colLocation = item.Location;
							WriteBackItem itemCopy = new WriteBackItem();
							itemCopy.Copy(item, colLocation.RowIndex, colLocation.ColIndex + offSet, this);
                            itemCopy.SwapNumericSignReport = item.SwapNumericSignReport;
                            itemCopy.SwapNumericSignWriteback = item.SwapNumericSignWriteback;

							mWriteBackItems.Add(new CellKey(itemCopy.Location.RowIndex, itemCopy.Location.ColIndex), itemCopy);
							if (first)
							{
								SetUserModifiedKeyValues(wbGroup, itemCopy.Group as WriteBackGroup);
								first = false;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Clones each zoom-in and drill-down item found inside the source row's line span onto the
		/// matching cell, moved by offSet. Cloning keeps the pasted items separate from the source
		/// items.
		/// </summary>
		private void PasteZoomInAndDrillDownItems(DesignRow sourceRow, int offSet)
		{
			if (sourceRow.ReportSheet.ZoomInDesign.ZoomInItems.Count > 0)
			{
				foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in this.GetCellKeysInsideDesignRow(offSet, sourceRow, sourceRow.ReportSheet.ZoomInDesign.ZoomInItems))
				{
					int newRowIndex = 0;
					int newColIndex = 0;
					if (sourceRow.DesignType == DesignType.DesignRows)
					{
						newRowIndex = key.RowIndex + offSet;
						newColIndex = key.ColIndex;

					}
					else
					{
						newRowIndex = key.RowIndex;
						newColIndex = key.ColIndex + offSet;
					}
					ZoomInDesignItem zoomInDesignItem = sourceRow.ReportSheet.ZoomInDesign.GetZoomInDisplayItems(key, false).Clone(); 
					this.mZoomInDesignItems.AddZoomInDisplayItems(newRowIndex, newColIndex, zoomInDesignItem);
				}
			}
			if (sourceRow.ReportSheet.DrillDownDesign.DrillDownItems.Count > 0)
			{
				foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in this.GetCellKeysInsideDesignRow(offSet, sourceRow, sourceRow.ReportSheet.DrillDownDesign.DrillDownItems))
				{
					int newRowIndex = 0;
					int newColIndex = 0;
					if (sourceRow.DesignType == DesignType.DesignRows)
					{
						newRowIndex = key.RowIndex + offSet;
						newColIndex = key.ColIndex;

					}
					else
					{
						newRowIndex = key.RowIndex;
						newColIndex = key.ColIndex + offSet;
					}
					DrillDownDesignItem drillDownDesignItem = sourceRow.ReportSheet.DrillDownDesign.GetDrillDownDisplayItems(key, false).Clone(); 
					this.mDrillDownDesignItems.AddDrillDownDisplayItems(newRowIndex, newColIndex, drillDownDesignItem);
				}

			}
		}
		/// <summary>
		/// Copies every cell criteria inside the source row's span into a fresh Criterias at the
		/// moved key. An existing criteria at that key is overwritten.
		/// </summary>
		private void PasteCellCriteria(DesignRow sourceRow, int offSet)
		{
			foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in this.GetCellKeysInsideDesignRow(offSet, sourceRow, sourceRow.ReportSheet.CellCriteria))
			{
				Criterias value = sourceRow.ReportSheet.CellCriteria[key] as Criterias;
				Criterias valueClone = new Criterias();
				valueClone.CopyFrom(value);
				int newRowIndex = 0;
				int newColIndex = 0;
				if (sourceRow.DesignType == DesignType.DesignRows)
				{
					newRowIndex = key.RowIndex + offSet;
					newColIndex = key.ColIndex;
				}
				else
				{
					newRowIndex = key.RowIndex;
					newColIndex = key.ColIndex + offSet;
				}
				Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey newCellKey = new Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey(newRowIndex, newColIndex);
				mCellCriterias[newCellKey] = valueClone;
			}
		}
		/// <summary>
		/// Returns every key at or after lineNo on the chosen axis, sorted through the static
		/// CellKey.SortOrder. The order is descending for an insertion and ascending for a
		/// deletion. Example with offSet +2 and keys 10, 11, 12: 12 moves to 14 first, then 11 to
		/// 13, and 10 to 12, so no key collides. For a deletion at 10 of 2 lines, 10 and 11 are
		/// removed before 12 moves to 10.
		/// </summary>
		private List<Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey> GetAllCellsAfterLine(int lineNo, int offSet, DesignType lineType, Hashtable sourceCollection)
		{
			List<Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey> cellKeys = new List<Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey>();
			if (lineType == DesignType.DesignRows)
			{
				if (offSet >= 0)
					Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey.SortOrder = CellKeySortOrder.RowDesc; 
				else
					Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey.SortOrder = CellKeySortOrder.RowAsc; 
				foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in sourceCollection.Keys)
				{
					if (lineNo <= key.RowIndex)
					{
						cellKeys.Add(key);
					}
				}
			}
			else
			{
				if (offSet >= 0)
					Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey.SortOrder = CellKeySortOrder.ColumnDesc; 
				else
					Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey.SortOrder = CellKeySortOrder.ColumnAsc; 
				foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in sourceCollection.Keys)
				{
					if (lineNo <= key.ColIndex)
					{
						cellKeys.Add(key);
					}
				}
			}
			cellKeys.Sort();
			return cellKeys;
		}
		/// <summary>
		/// Selects the keys whose row or column lies within the design row's FirstLine to LastLine,
		/// in the same offset-dependent order. A design type that is neither rows nor columns
		/// returns an empty list.
		/// </summary>
		private List<Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey> GetCellKeysInsideDesignRow(int offSet, DesignRow designRow, Hashtable sourceCollection)
		{
			List<Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey> cellKeys = new List<Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey>();
			if (designRow.DesignType == DesignType.DesignRows)
			{
				if (offSet >= 0)
					Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey.SortOrder = CellKeySortOrder.RowDesc; 
				else
					Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey.SortOrder = CellKeySortOrder.RowAsc; 
				foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in sourceCollection.Keys)
				{
					if (key.RowIndex >= designRow.FirstLine && key.RowIndex <= designRow.LastLine)
					{
						cellKeys.Add(key);
					}
				}
			}
			else if (designRow.DesignType == DesignType.DesignColumns)
			{
				if (offSet >= 0)
					Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey.SortOrder = CellKeySortOrder.ColumnDesc; 
				else
					Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey.SortOrder = CellKeySortOrder.ColumnAsc; 
				foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in sourceCollection.Keys)
				{
					if (key.ColIndex >= designRow.FirstLine && key.ColIndex <= designRow.LastLine)
					{
						cellKeys.Add(key);
					}
				}
			}
			cellKeys.Sort();
			return cellKeys;
		}

		/// <summary>
		/// Copies one cell's design from another sheet, or from this one: criteria, zoom-in,
		/// drill-down and write-back item. GetCellCriterias creates an empty criteria at toCell
		/// even when the source cell has nothing to copy. A write-back item already at the target
		/// is replaced.
		/// </summary>
		public void CopyDesignCell(Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey fromCell, Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey toCell, IReportSheet sourceReportsheet)
		{
			Criterias criterias = (Criterias)sourceReportsheet.CellCriteria[fromCell];
			Criterias destination = this.GetCellCriterias(toCell.RowIndex, toCell.ColIndex) as Criterias;
			if (criterias != null)
			{
				// Criteria are copied when they hold an expression or any row, so a criteria
				// object with nothing in it leaves the destination untouched.
				if (criterias.Expression != null || !criterias.IsEmpty())
					destination.CopyFrom(criterias);
			}
			if (sourceReportsheet.ZoomInDesign.GetZoomInDisplayItems(fromCell, false) != null)
			{
				ZoomInDesignItem zoomInItems = sourceReportsheet.ZoomInDesign.GetZoomInDisplayItems(fromCell, false).Clone(); 
				mZoomInDesignItems.AddZoomInDisplayItems(toCell.RowIndex, toCell.ColIndex, zoomInItems);
			}
			if (sourceReportsheet.DrillDownDesign.GetDrillDownDisplayItems(fromCell, false) != null)
			{
				DrillDownDesignItem drillDownItems = sourceReportsheet.DrillDownDesign.GetDrillDownDisplayItems(fromCell, false).Clone(); 
				mDrillDownDesignItems.AddDrillDownDisplayItems(toCell.RowIndex, toCell.ColIndex, drillDownItems);
			}
			WriteBackItem item = sourceReportsheet.GetWriteBackItem(fromCell.RowIndex, fromCell.ColIndex, false) as WriteBackItem;
			if (item != null && !item.IsEmpty)
			{
				WriteBackItem itemCopy = new WriteBackItem();
				itemCopy.Copy(item, toCell.RowIndex, toCell.ColIndex, this);
                itemCopy.SwapNumericSignReport = item.SwapNumericSignReport;
                itemCopy.SwapNumericSignWriteback = item.SwapNumericSignWriteback;

				// Key values are copied between the groups before the copy is stored, so a target
				// group's user entries follow the source group.
				SetUserModifiedKeyValues(item.Group as WriteBackGroup,itemCopy.Group as WriteBackGroup);
				Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key = new CellKey(itemCopy.Location.RowIndex, itemCopy.Location.ColIndex);
				if (this.mWriteBackItems.ContainsKey(key))
				{
					mWriteBackItems.Remove(key);
					mWriteBackItems.Add(key, itemCopy);
				}
				else
				mWriteBackItems.Add(key, itemCopy);
			}
		}

		/// <summary>
		/// The condition binds as (!IsReadOnly() &amp;&amp; Type == MODULE_PART) || ModifiedByUser.
		/// A module-part value is copied when writable, and any user-modified value is copied even
		/// if read-only. The destination group must hold a key value for each field of the source
		/// group.
		/// </summary>
		private void SetUserModifiedKeyValues(WriteBackGroup sourceGroup, WriteBackGroup destinationGroup)
		{
			foreach (string fieldName in sourceGroup.WriteBackFields)
			{
				KeyValue keyValue = sourceGroup.GetKeyValue(fieldName);
				if (keyValue != null)
				{
					if (!keyValue.IsReadOnly() && keyValue.Type == KeyValueType.MODULE_PART || keyValue.ModifiedByUser)
					{
							destinationGroup.GetKeyValue(fieldName).CopyFrom(keyValue);
					}
				}
			}
		}

		public void DeleteWriteBackItem(int rowIndex, int colIndex)
		{
			mWriteBackItems.Remove(new CellKey(rowIndex, colIndex));
		}

		/// <summary>
		/// Unlike the WriteBackGroups property, this scans all groups, including empty ones, and
		/// matches on the design row Id only.
		/// </summary>
		public List<WriteBackGroup> GetWritebackGroupByDesignRow(DesignRow row)
		{
			var filteredGroups = new List<WriteBackGroup>();
			IEnumerator enumerator = mWriteBackGroups.Values.GetEnumerator();
			while (enumerator.MoveNext())
			{
				WriteBackGroup wbGroup = enumerator.Current as WriteBackGroup;
				if (wbGroup.DesignRow == row.Id)
				{
					filteredGroups.Add(wbGroup);
				}
			}
			return filteredGroups;
		}

		/// <summary>
		/// One entry per end-user cell, appended by AddWritebackTransations and read through
		/// WritebackTransactionCellKeys.
		/// </summary>
		List<IWritebackTransactionCellKey> mWritebackTransactionCellKeys = new List<IWritebackTransactionCellKey>();
		/// <summary>
		/// Registers a write-back transaction for a report cell (row, col) produced by a display
		/// item. This happens only when the item's design cell has a write-back item and its design
		/// row or column has SkipGroupBy set. A second call for the same report cell is ignored,
		/// and the key is kept only when the data source accepts its data-set information.
		/// </summary>
		public void AddWritebackTransations(DisplayItem item,int row,int col, SectionDataSource dataSource)
		{
			CellKey writeBackItemCellKey = new CellKey(item.RowIndex, item.ColIndex);
			if(!mWriteBackItems.ContainsKey(writeBackItemCellKey))
				return;
			IDesignRow readSectionRow = DesignSectionRows.FindDesignRowIn(item.RowIndex, item.RowIndex);
			IDesignRow readSectionColumn = DesignSectionColumns.FindDesignRowIn(item.ColIndex, item.ColIndex);

			// && binds before ||, so either a skipping design row or a skipping design column is
			// enough.
			if(readSectionRow != null && readSectionRow.SkipGroupBy || readSectionColumn !=null && readSectionColumn.SkipGroupBy)
			{
				if (mWritebackTransactionCellKeys.Find(x => x.EndUserCellKey.RowIndex == row && x.EndUserCellKey.ColIndex == col) != null)
					return;
				WritebackTransactionCellKey wbKey = new WritebackTransactionCellKey
				{
					WritebackItemCellKey = writeBackItemCellKey,
					EndUserCellKey = new CellKey(row, col),
					DisplayItemId = ((FormulaFragment)item.Segments[0]).Item.Id,
					CellValueChanged = false
				};

				// The cached data-set ids are copied into a list before being handed to the data
				// source.
				List<int> cachedDataSetIds = new List<int>(BrExecutionTemplate.Instance.CachedDataSets.Keys);
				if (dataSource.SetDataSetInformation((FormulaFragment)item.Segments[0], wbKey, cachedDataSetIds))
				{
					mWritebackTransactionCellKeys.Add(wbKey);
				}
			}
		}

		public List<IWritebackTransactionCellKey> WritebackTransactionCellKeys
		{
			get { return mWritebackTransactionCellKeys; }
		}

		/// <summary>
		/// Returns false only when every design table is empty, the sheet has no pivot tables, and
		/// its charts and pictures are each either absent or hidden. Anything else counts as design
		/// content.
		/// </summary>
		public bool IsAnyDesignItemExist()
		{
			IExcelChartObjects chartObjects = ExcelDesignSheet.ChartObjects;
			IExcelPictures pictures = ExcelDesignSheet.Pictures;
			if (mCriterias.Rows.Count <= 0 && mCellCriterias.Count <= 0 && mDesignSectionRows.DesignRows.Count <= 0 && mDesignSectionColumns.DesignRows.Count <= 0 && mWriteBackItems.Count <= 0 && mWriteBackGroups.Count <= 0 && mZoomInDesignItems.ZoomInItems.Count <= 0 && mDrillDownDesignItems.DrillDownItems.Count <= 0 && ((IExcelPivotTables)ExcelDesignSheet.PivotTables).Count <= 0 && (chartObjects.Count <= 0 || !chartObjects.Visible) && (pictures.Count <= 0 || !pictures.Visible))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Resets the hidden sheet named by mHiddenSheetName and the execution state tied to it.
		/// The order is: unprotect, delete cells, columns and formats, clear the report sections,
		/// link items and executed ranges, reset the window state, delete shapes, protect again. It
		/// does nothing if the name is unset or no such sheet exists.
		/// </summary>
		public void ClearReportSheet()
		{
			if (mHiddenSheetName == null)
				return;
			IExcelWorksheet hiddenSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(mHiddenSheetName);
			if (hiddenSheet == null)
				return;
			ProtectionUtil.WorkbookUnprotect(BrSystemTemplate.Instance.ExcelApplication.ActiveWorkbook);
			ProtectionUtil.ForcedUnprotect(hiddenSheet);
			// Deletes everything from A1 to the last used row and column, shifting cells up.
			hiddenSheet.GetRange(hiddenSheet.GetRange(1, 1), hiddenSheet.GetRange(hiddenSheet.Rows.GetRowCount(), hiddenSheet.Columns.GetColumnCount())).Delete(XlDeleteShiftDirection.xlShiftUp);
            if (mReportSectionColumns != null)
            {
                mReportSectionColumns.Clear();
            }
            if (mReportSectionRows != null)
            {
                mReportSectionRows.Clear();
            }
			mReportDesignLinkItems.Clear();
            executedModeRanges.Clear();
            // Then deletes the entire columns covering the sheet's cell range, followed by a reset
            // of fill color and borders on all cells.
            hiddenSheet.GetRange(hiddenSheet.Cells(1, 1), hiddenSheet.Cells(hiddenSheet.Rows.Count, hiddenSheet.Columns.Count - 1)).EntireColumn.Delete();
			IExcelRange formatRange = hiddenSheet.GetRange(hiddenSheet.Cells(1, 1), hiddenSheet.Cells(hiddenSheet.Rows.Count, hiddenSheet.Columns.Count));
			formatRange.Interior.ColorIndex = XlColorIndex.NO_COLOR;
			formatRange.Borders.ColorIndex = XlColorIndex.NO_COLOR;
			formatRange.Borders.LineStyle = XlLineStyle.NO_LINES;
			bool screenUpdating = BrSystemTemplate.Instance.ExcelApplication.ScreenUpdating;
			BrSystemTemplate.Instance.ExcelApplication.ScreenUpdating = false;
			// Sets this sheet as BrStateUtil.CurrentReportSheet, and leaves it set after the
			// method returns.
			BrStateUtil.CurrentReportSheet = this;
            // Freeze panes and split belong to the window of the active sheet, so the hidden sheet
            // is shown and activated briefly. Its visibility and the screen-updating setting are
            // then restored.
            XlSheetVisibility hiddenState = hiddenSheet.Visible;
            hiddenSheet.Visible = XlSheetVisibility.xlSheetVisible;
			hiddenSheet.Activate();
            if (hiddenSheet.Application.FreezePanes)
            {
                hiddenSheet.Application.FreezePanes = false;
            }
            hiddenSheet.Application.Split = false;
            hiddenSheet.Visible = hiddenState; 
			BrSystemTemplate.Instance.ExcelApplication.ScreenUpdating = screenUpdating;
			IExcelShapes shapes = hiddenSheet.Shapes;
			// Shapes are deleted from the last index down, so each deletion leaves the lower
			// indices valid.
			for (int i = shapes.Count; i > 0; i--)
			{
				shapes.Item(i).Delete();
			}
			ProtectionUtil.ForcedProtect(hiddenSheet);
			ProtectionUtil.WorkbookProtect(BrSystemTemplate.Instance.ExcelApplication.ActiveWorkbook);
		}

		public void DeleteCriteria(int rowIndex, int colIndex)
		{
			mCellCriterias.Remove(new CellKey(rowIndex, colIndex));
		}

		/// <summary>
		/// Builds the criteria in force at one design cell. The order is: report book criteria,
		/// sheet criteria, then the criteria of the design row and design column containing the
		/// cell, and last any cell criteria. When both the row and the column exist and only the
		/// column uses advanced criteria, the column's criteria come before the row's. After Build,
		/// plain criteria get their items swapped for virtual repeater ids.
		/// </summary>
		public ICombinedCriteria GetCombinedCriterias(int rowIndex, int colIndex)
		{
			CombinedCriteria combinedCriteria = new CombinedCriteria();
			combinedCriteria.Add(BrDesignTemplate.Instance.ReportBook.ReportCriterias as Criterias);
			combinedCriteria.Add(this.Criterias as Criterias);
			// FindDesignRowIn with the same line twice finds the design row covering that single
			// line, or null when none does.
			DesignRow designRowFromX = DesignSectionRows.FindDesignRowIn(rowIndex, rowIndex) as DesignRow;
			DesignRow designRowFromY = DesignSectionColumns.FindDesignRowIn(colIndex, colIndex) as DesignRow;
			if (designRowFromX != null && designRowFromY != null)
			{
				if (!designRowFromX.Criterias.UseAdvancedCriteria)
				{
					if (designRowFromY.Criterias.UseAdvancedCriteria)
					{
						combinedCriteria.Add(designRowFromY.Criterias as Criterias);
						combinedCriteria.Add(designRowFromX.Criterias as Criterias);
					}
					else
					{
						combinedCriteria.Add(designRowFromX.Criterias as Criterias);
						combinedCriteria.Add(designRowFromY.Criterias as Criterias);
					}
				}
				else
				{
					combinedCriteria.Add(designRowFromX.Criterias as Criterias);
					combinedCriteria.Add(designRowFromY.Criterias as Criterias);
				}
			}
			else
			{
				if (designRowFromX != null)
				{
					combinedCriteria.Add(designRowFromX.Criterias as Criterias);
				}
				if (designRowFromY != null)
				{
					combinedCriteria.Add(designRowFromY.Criterias as Criterias);
				}
			}
			CellKey key = new CellKey(rowIndex, colIndex);
			Criterias cell = (Criterias)mCellCriterias[key];
			if (cell != null)
			{
				combinedCriteria.Add(cell);
			}
			combinedCriteria.Build(null);

			//Need to replace the criteria items with the corresponding execution factmap virtual repeater to get the correct data
			if (!combinedCriteria.UseAdvancedCriteria)
			{
				if (designRowFromX != null)
					ReplaceCriteraItemWithVirtualCriteriaItem(designRowFromX, rowIndex, colIndex, ref combinedCriteria);
				if (designRowFromY != null)
					ReplaceCriteraItemWithVirtualCriteriaItem(designRowFromY, rowIndex, colIndex, ref combinedCriteria);
			}
			return combinedCriteria;
		}
		/// <summary>
		/// Resolves the cell's data item and finds the cached used fact maps that contain it. The
		/// method continues only when exactly one fact map does. Each virtual criteria item id
		/// found in the AdvancedCriteria text is then replaced by that fact map's virtual repeater
		/// id. The replacement is a plain string replace, so every occurrence of the id in the text
		/// is changed.
		/// </summary>
		private void ReplaceCriteraItemWithVirtualCriteriaItem(DesignRow rowColumn, int rowIndex, int colIndex, ref CombinedCriteria criterias)
		{
			IExcelRange designRange = ExcelDesignSheet.Cells(rowIndex, colIndex);
			// A cell without a formula has no data item to map, so nothing is replaced.
			if (designRange.Formula == null || designRange.Formula.ToString().Equals(""))
			{
				return;
			}

			MetaDataItem mItem = GetDisplayItem(designRange.Formula.ToString(), rowIndex, colIndex, null);
			if (mItem == null)
			{
				return;
			}
			List<FactMap> usedFactmaps = new List<FactMap>();
			foreach (KeyValuePair<string, FactMap> kvPair in BrSystemTemplate.Instance.UsedFactMaps)
			{
				FactMap cachedFactMap = kvPair.Value;
				if (cachedFactMap.GetItem(mItem.Id) != null)
				{
					usedFactmaps.Add(cachedFactMap);
				}
			}
			if (usedFactmaps.Count != 1)
			{
				return;
			}
			foreach (VirtualCritera vCritera in rowColumn.VirtualCriteraList)
			{
				if (criterias.AdvancedCriteria.Contains(vCritera.MetaItem.Id))
				{
					if (vCritera.VirtualRepeaters.ContainsKey(usedFactmaps[0].Id))
					{
						criterias.AdvancedCriteria = criterias.AdvancedCriteria.Replace(vCritera.MetaItem.Id, vCritera.VirtualRepeaters[usedFactmaps[0].Id].Id);
					}
				}
			}
		}

		/// <summary>
		/// Adds entries to the caller's table, mapping a cell name to the first kind of design
		/// found there. Kinds are checked in this order: non-empty criteria, write-back item,
		/// zoom-in, drill-down. Later kinds never overwrite earlier ones. The returned list holds
		/// all keys of the table, including the caller's own, sorted as strings, so "A10" comes
		/// before "A2".
		/// </summary>
		public List<string> ListDisplayItems(Hashtable locationType)
		{
			foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in mCellCriterias.Keys)
			{
				string displayItem = FormulaUtil.ToCellName(key.ColIndex, key.RowIndex);
				if (!((Criterias)mCellCriterias[key]).IsEmpty() && !locationType.ContainsKey(displayItem))
				{
					locationType.Add(displayItem, LocationType.CellCriteria);
				}
			}

			foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in mWriteBackItems.Keys)
			{
				string displayItem = FormulaUtil.ToCellName(key.ColIndex, key.RowIndex);
				if (!locationType.ContainsKey(displayItem))
				{
					locationType.Add(displayItem, LocationType.CellWriteBackItem);
				}
			}
			foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in mZoomInDesignItems.ZoomInItems.Keys)
			{
				string displayItem = FormulaUtil.ToCellName(key.ColIndex, key.RowIndex);
				if (mZoomInDesignItems.ZoomInDesignExists(key))
				{
					if (!locationType.ContainsKey(displayItem))
					{
						locationType.Add(displayItem, LocationType.CellZoomIn);
					}
				}
			}

			foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in mDrillDownDesignItems.DrillDownItems.Keys)
			{
				string displayItem = FormulaUtil.ToCellName(key.ColIndex, key.RowIndex);
				if (mDrillDownDesignItems.DrillDownDesignExists(key))
				{
					if (!locationType.ContainsKey(displayItem))
					{
						locationType.Add(displayItem, LocationType.CellDrillDown);
					}
				}
			}

			List<string> displayItems = new List<string>();
			foreach (string item in locationType.Keys)
			{
				displayItems.Add(item);
			}
			displayItems.Sort();
			return displayItems;
		}

		/// <summary>
		/// Only original or fixed sheets take the worksheet's current name; repeated sheets keep
		/// their generated names.
		/// </summary>
		public void Rename()
		{
			if (isOriginalSheet || isFixedSheet)
			{
				mSheetName = mDesignSheet.Name;
			}
		}
		public void SetSize(int rowCount, int colCount)
		{
			(this.DesignSectionRows as DesignSectionRoot).FirstLine = 1;
			(this.DesignSectionRows as DesignSectionRoot).LastLine = 1 + rowCount;
			(this.DesignSectionColumns as DesignSectionRoot).FirstLine = 1;
			(this.DesignSectionColumns as DesignSectionRoot).LastLine = 1 + colCount;
		}

		/// <summary>
		/// Collects, in usedFactMaps, each fact map id this sheet needs, tagged with the first
		/// reason found ("DisplayItem", "WriteBackItem", "DrillDownItem"), and adds distinct
		/// dimension items to dimenstionList. Display items are read from the table that
		/// ScanForDisplayItems fills, so an earlier scan is needed for them to count. Criteria of
		/// the sheet, rows, columns and cells are scanned last.
		/// </summary>
		public void AddUsedFactMaps(Hashtable usedFactMaps, ref ArrayList dimenstionList)
		{
			List<Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey> activeCellKeyList = new List<Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey>();
			// Visible display cells add their fact items' fact maps and their dimension items.
			foreach (DesignSection rowDesignSection in mDesignSectionRows.DesignSections)
			{
				foreach (DesignSection colDesignSection in mDesignSectionColumns.DesignSections)
				{
					List<DisplayItem> displayItems = this.GetDisplayItems(rowDesignSection, colDesignSection);
					foreach (DisplayItem item in displayItems)
					{
						if (item.Visible)
						{
							foreach (FormulaFragment segment in item.Segments)
							{
								if (segment.Item != null && segment.Item is FactItem)
								{
									activeCellKeyList.Add(new Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey(item.RowIndex, item.ColIndex));
									// A fact item's fact map is taken as its parent's parent.
									if (!usedFactMaps.Contains(segment.Item.Parent.Parent.Id))
									{
										usedFactMaps.Add(segment.Item.Parent.Parent.Id, "DisplayItem");
									}
								}
								else if (segment.Item != null && segment.Item is DimensionItem && !dimenstionList.Contains(segment.Item))
								{
									dimenstionList.Add(segment.Item);
								}
							}
						}
					}
				}
			}
			foreach (WriteBackItem item in mWriteBackItems.Values)
			{
				if (!item.IsEmpty && !usedFactMaps.Contains(item.FactMap.Id))
				{
					usedFactMaps.Add(item.FactMap.Id, "WriteBackItem");
				}
			}

			foreach (DictionaryEntry kvpair in mDrillDownDesignItems.DrillDownItems)
			{
				Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key = kvpair.Key as Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey;
				// Drill-down targets count only for design cells that showed a visible fact item
				// above. The lookup relies on CellKey equality.
				if (activeCellKeyList.Contains(key))
				{
					DrillDownDesignItem drillDownItem = kvpair.Value as DrillDownDesignItem;
					if (drillDownItem.Enabled)
					{
						string drillDownTargetFactMap = BrSystemTemplate.Instance.GetFactMap(drillDownItem.DrillDownFromFactId).DrillDownTargetFact;
						// An empty DrillDownTargetFact means the fact map has no drill-down
						// target, so nothing is added.
						if (drillDownTargetFactMap != string.Empty && !usedFactMaps.Contains(drillDownTargetFactMap))
						{
							usedFactMaps.Add(drillDownTargetFactMap, "DrillDownItem");
						}
					}
				}
			}

			ReportGenerationUtil.Instance.ScanForFactMapsInCriteria(usedFactMaps, dimenstionList, mCriterias, false, null, null);
			foreach (DesignRow row in mDesignSectionRows.DesignRows)
			{
                ReportGenerationUtil.Instance.ScanForFactMapsInCriteria(usedFactMaps, dimenstionList, row.Criterias as Criterias, false, null, null);
			}
			foreach (DesignRow col in mDesignSectionColumns.DesignRows)
			{
                ReportGenerationUtil.Instance.ScanForFactMapsInCriteria(usedFactMaps, dimenstionList, col.Criterias as Criterias, false, null, null);
			}
			foreach (Criterias critera in mCellCriterias.Values)
			{
                ReportGenerationUtil.Instance.ScanForFactMapsInCriteria(usedFactMaps, dimenstionList, critera, false, null, null);
			}
		}

		/// <summary>
		/// Visits the criteria of the sheet, each design row and column, and each cell, giving each
		/// a Location that names where it sits. With search set, matches on parameterName are
		/// recorded; otherwise used parameters are marked. Write-back key values of the form
		/// "=&amp;name" also refer to a parameter: "=&amp;Year" gives strValue "&amp;Year" and the
		/// name "Year".
		/// </summary>
		public void ScanForUsedParameters(bool search, string parameterName)
		{
			Location location = new Location();
			location.Type = LocationType.CriteriaSheet;
			location.Sheet = this;
			ReportGenerationUtil.ScanForUsedParameters(mCriterias, search, parameterName, location);
			foreach (DesignRow row in mDesignSectionRows.DesignRows)
			{
				Location rowLocation = new Location();
				rowLocation.Type = LocationType.CriteriaDesignRow;
				rowLocation.DesignRow = row.Id;
				rowLocation.Sheet = this;
				ReportGenerationUtil.ScanForUsedParameters(row.Criterias as Criterias, search, parameterName, rowLocation);
			}
			foreach (DesignRow col in mDesignSectionColumns.DesignRows)
			{
				Location colLocation = new Location();
				colLocation.Type = LocationType.CriteriaDesignCol;
				colLocation.DesignCol = col.Id;
				colLocation.Sheet = this;
				ReportGenerationUtil.ScanForUsedParameters(col.Criterias as Criterias, search, parameterName, colLocation);
			}
			foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in mCellCriterias.Keys)
			{
				Location cellLocation = new Location();
				cellLocation.Type = LocationType.CellCriteria;
				cellLocation.RowIndex = key.RowIndex;
				cellLocation.ColIndex = key.ColIndex;
				cellLocation.Sheet = this;
				ReportGenerationUtil.ScanForUsedParameters(mCellCriterias[key] as Criterias, search, parameterName, cellLocation);
			}
			foreach (WriteBackGroup wBackGroup in this.WriteBackGroups)
			{
				foreach (string fieldName in wBackGroup.WriteBackFields)
				{
					KeyValue wbkeyValue = wBackGroup.GetKeyValue(fieldName);
					if (wbkeyValue.UserValue != null && wbkeyValue.UserValue.StartsWith("="))
					{
						// Strips the leading "=", leaving "&" and the parameter name.
						string strValue = wbkeyValue.UserValue.Substring(1, wbkeyValue.UserValue.Length - 1);
						if (strValue.StartsWith("&"))
						{
							Location writeBackLocation = new Location();
							writeBackLocation.Type = LocationType.CellWriteBackItem;
							// WriteBackGroups returns only groups with members, so the first
							// member exists, and its cell stands for the whole group.
							writeBackLocation.RowIndex = ((WriteBackItem)wBackGroup.Members[0]).RowIndex;
							writeBackLocation.ColIndex = ((WriteBackItem)wBackGroup.Members[0]).ColIndex;
							writeBackLocation.Sheet = this;
							if (search)
							{
								if (strValue.Substring(1) == parameterName)
								{
									// Results are numbered from one more than the current number
									// of search results.
									ResultItem reportParameter = new ResultItem(ReportGenerationUtil.Instance.SearchResultItems.Count + 1, writeBackLocation, LocationType.CellWriteBackItem);
									ReportGenerationUtil.Instance.SearchResultItems.Add(reportParameter);
								}
							}
							else
							{
								ReportParameter reportParameter = Weltador.Application.Br.Core.BrExecutionContext.ParameterUtil.GetParameterByName(strValue.Substring(1));
								if (reportParameter !=null)
								{
									reportParameter.Used = true;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Searches every criteria scope of this sheet for itemId, recording matches with a
		/// Location for the sheet, a design row or column, or a cell. Fact-map collection is off in
		/// this mode, since null tables are passed.
		/// </summary>
		public void SearchForItemInCriteria(string itemId)
		{
			Location location = new Location();
			location.Type = LocationType.CriteriaSheet;
			location.Sheet = this;
			ReportGenerationUtil.Instance.ScanForFactMapsInCriteria(null, null, mCriterias, true, itemId, location);
			foreach (DesignRow row in mDesignSectionRows.DesignRows)
			{
				Location rowLocation = new Location();
				rowLocation.Type = LocationType.CriteriaDesignRow;
				rowLocation.DesignRow = row.Id;
				rowLocation.Sheet = this;
				ReportGenerationUtil.Instance.ScanForFactMapsInCriteria(null, null, row.Criterias as Criterias, true, itemId, rowLocation);
			}
			foreach (DesignRow col in mDesignSectionColumns.DesignRows)
			{
				Location colLocation = new Location();
				colLocation.Type = LocationType.CriteriaDesignCol;
				colLocation.DesignCol = col.Id;
				colLocation.Sheet = this;
				ReportGenerationUtil.Instance.ScanForFactMapsInCriteria(null, null, col.Criterias as Criterias, true, itemId, colLocation);
			}
			foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey key in mCellCriterias.Keys)
			{
				Location cellLocation = new Location();
				cellLocation.Type = LocationType.CellCriteria;
				cellLocation.RowIndex = key.RowIndex;
				cellLocation.ColIndex = key.ColIndex;
				cellLocation.Sheet = this;
				ReportGenerationUtil.Instance.ScanForFactMapsInCriteria(null, null, mCellCriterias[key] as Criterias, true, itemId, cellLocation);
			}
		}
		/// <summary>
		/// Based on whether the sorting option is ascending or descending,the repeating sheets are sorted 
		/// </summary>
		/// <param name="tempRepeatingSheets"></param>
		/// <returns></returns>
		public List<IReportSheet> SortRepeatingSheets(List<IReportSheet> tempRepeatingSheets)
        {

            // The list is sorted in place and returned. Any sorting value other than the
            // translated ascending label sorts descending.
            IComparer<IReportSheet> reportSheetComparer;
            if (sheetSorting == Translations.Instance.MSGREPEATERSORTODERASC)
            {
                reportSheetComparer = new RepeatingSheetsAscComparer();
                tempRepeatingSheets.Sort(reportSheetComparer);
            }
            else
            {
                reportSheetComparer = new RepeatingSheetsDescComparer();
                tempRepeatingSheets.Sort(reportSheetComparer);
            }
            return tempRepeatingSheets;
        }

		/// <summary>
		/// Finds the report section group covering an output row or column. An unknown type returns
		/// a new empty group, while a row outside every section returns null from GetReportSecton.
		/// </summary>
		public IReportSectionGroup GetReportSectionPerExcelRow(int rowNo, DesignType type)
		{
			ReportSectionGroup reportSectionGroup = new ReportSectionGroup();
			if (type == DesignType.DesignRows)
			{
				reportSectionGroup = GetReportSecton(mReportSectionRows.ExpandableChildren, rowNo);
			}
			else if (type == DesignType.DesignColumns)
			{
				reportSectionGroup = GetReportSecton(mReportSectionColumns.ExpandableChildren, rowNo);
			}
			return reportSectionGroup;
		}
		/// <summary>
		/// Searches groups recursively. A group starting exactly at row is entered only when its
		/// first child starts on the same line and its repeater does not allow inserting new
		/// values; if the search inside finds nothing, the group itself is returned. A row strictly
		/// inside a group returns that group when it has no children or allows inserting new
		/// values; otherwise its children are searched, and if they miss, the search goes on with
		/// the next sibling.
		/// </summary>
		private ReportSectionGroup GetReportSecton(OrderedDictionary reportSectionGroups, int row)
		{
			ReportSectionGroup reportSectionGroup = null;
			foreach (ReportSectionGroup reportSection in reportSectionGroups.Values)
			{
				if (reportSection.MStart == row)
				{
					if (reportSection.Children.Count > 0 && ((ReportSectionGroup)reportSection.Children[0]).MStart == reportSection.MStart
						&& ((DesignSectionRepeater)((DesignSection)(reportSection.Definition)).FindDesignSection(reportSection.RepeaterLevel)).WbInsertNewValue == false)
					{
						reportSectionGroup = GetReportSecton(reportSection.Children, row);
						if (reportSectionGroup != null)
						{
							return reportSectionGroup;
						}
					}
					reportSectionGroup = reportSection;
					return reportSectionGroup;
				}
				else if (row > reportSection.MStart && row <= reportSection.MStop)
				{
					if (reportSection.Children.Count == 0)
					{
						reportSectionGroup = reportSection;
						return reportSectionGroup;
					}
					else if (((DesignSectionRepeater)((DesignSection)(reportSection.Definition)).FindDesignSection(reportSection.RepeaterLevel)).WbInsertNewValue)
					{
						reportSectionGroup = reportSection;
						return reportSectionGroup;
					}
					else
					{
						reportSectionGroup = GetReportSecton(reportSection.Children, row);
						if (reportSectionGroup != null)
						{
							return reportSectionGroup;
						}
					}
				}
			}
			return reportSectionGroup;
		}

        /*Following goes first time when the report is executed 
         * 0. Cell by cell and find out the display items
         * 1. Find out the facts used in the display items and add to the column or row
         * 2. Categorize the displayItems according to the columns and rows
         * */
        public void ScanForDisplayItems(VirtualSheet virtualSheet, bool search, string itemId, bool returnAfterFirstOccurence, bool throwErrors)
        {
			// Passed by reference to each section pair, so the pivot scan below runs only for the
			// first cell of the whole sheet.
			bool firstReportSheetIteration = true;
            foreach (DesignSection rowDesignSection in mDesignSectionRows.DesignSections)
            {
                foreach (DesignSection colDesignSection in mDesignSectionColumns.DesignSections)
                {
                    if (search)
                    {
                        ScanForDisplayItems(virtualSheet, rowDesignSection, colDesignSection, search, itemId, returnAfterFirstOccurence, throwErrors, ref firstReportSheetIteration);
                    }
                    else
					{
						ScanForDisplayItems(virtualSheet, rowDesignSection, colDesignSection, false, null, returnAfterFirstOccurence, throwErrors, ref firstReportSheetIteration);					
					}
                }
            }
        }

		/// <summary>
		/// Reuses the display-item list of this row and column section pair and empties it before
		/// filling it again. Each LineSegment is an int[2] of start and stop lines, and every row
		/// segment is combined with every column segment.
		/// </summary>
		private void ScanForDisplayItems(VirtualSheet layoutSheet, DesignSection rowDesignSection, DesignSection colDesignSection,
			bool search, string itemId, bool returnAfterFirstOccurence, bool throwErrors, ref bool firstReportSheetIteration)
		{
			List<int[]> colLineSegments = colDesignSection.LineSegments;
			List<int[]> rowLineSegments = rowDesignSection.LineSegments;
			List<DisplayItem> displayItems = GetDisplayItems(rowDesignSection, colDesignSection);
			displayItems.Clear();
			foreach (int[] rowLineSegment in rowLineSegments)
			{
				foreach (int[] colLineSegment in colLineSegments)
				{
					if (search)
					{
						SearchForDisplayItem(layoutSheet, rowLineSegment[0], rowLineSegment[1], colLineSegment[0], colLineSegment[1], itemId, returnAfterFirstOccurence, throwErrors);
					}
					else
					{
						ScanForDisplayItems(
							layoutSheet, displayItems, rowDesignSection, colDesignSection,
							rowLineSegment[0], rowLineSegment[1], colLineSegment[0], colLineSegment[1],
							ref firstReportSheetIteration);
					}
				}
			}
		}

		/// <summary>
		/// For every cell in the rectangle, a string in the layout sheet is treated as a formula.
		/// It is normalised by ResolveRepItemFunction and parsed with errors reported rather than
		/// thrown, so one bad cell does not stop the scan. Each cell also checks every write-back
		/// item for its position. Write-back display items are built hidden from a synthetic
		/// IFSREPITEM formula, and added only when the report book allows comparison with database
		/// write-back values.
		/// </summary>
		private void ScanForDisplayItems(VirtualSheet layoutSheet, List<DisplayItem> displayItems, DesignSection rowSection, DesignSection colSection, int rowStart, int rowStop, int colStart, int colStop, ref bool firstReportSheetIteration)
		{
			int row;
			for (row = rowStart; row <= rowStop; row++)
			{
				for (int col = colStart; col <= colStop; col++)
				{
					DisplayItem displayItem;
					object displayItemCell = layoutSheet.Get(row, col);
					if(displayItemCell is string)
					{
						string displayItemFormula = (string)displayItemCell;
						displayItemFormula = ResolveRepItemFunction(displayItemFormula);
						displayItem = CreateDisplayItem(displayItemFormula, row, col, true, false, typeof(DisplayItem));					
						if (displayItem != null)
						{
							displayItem.SetPosition(row, col, rowSection, colSection);
							displayItems.Add(displayItem);
							FormatCellToDate(rowSection, displayItem, row, col);
						}
					}

					foreach (WriteBackItem item in mWriteBackItems.Values)
					{
						if (!item.IsEmpty && item.FactItem != null)
						{
							string itemFormula = "IFSREPITEM(\"" + item.ItemId + "\")";
							string formula = "=" + itemFormula;

							if (item.RowIndex == row && item.ColIndex == col)
							{
								displayItem = CreateDisplayItem(formula, row, col, false, false, typeof(WritebackDisplayItem));
								if (displayItem != null && BrDesignTemplate.Instance.ReportBook.AllowDbWritebackComparison)
								{
									displayItem.SetPosition(row, col, rowSection, colSection);
									displayItems.Add(displayItem);
								}
							}
						}
					}

					    // Pivots are handled once per sheet, at the first cell visited. The flag
					    // is also cleared after the loops, so it ends false even when the
					    // rectangle has no cells.
					    if (firstReportSheetIteration)
						{
							firstReportSheetIteration = false;
							if (mDesignSheet.PivotTables is IExcelPivotTables)
							{
								foreach (IExcelPivotTable pivot in (IEnumerable)((IExcelPivotTables) mDesignSheet.PivotTables))
								{
									// Only pivots the report book does not manage are turned into
									// pivot display items.
									if (!BrDesignTemplate.Instance.ReportBook.PivotCollection.Contains(pivot.Name))
									{
										string sheetDataSource = null;
										try
										{
											// A pivot whose source data raises a COM error is
											// skipped.
											if (pivot.SourceData != null)
											{
												sheetDataSource = pivot.SourceData;
											}
										}
										catch (System.Runtime.InteropServices.COMException)
										{
											continue;
										}
										string source = sheetDataSource;
										source = BrSystemTemplate.Instance.ExcelApplication.FormatSourceDataForLocalLanguage(source);
										// The source is converted from R1C1 to A1 form when
										// conversion succeeds; otherwise the local-language text
										// is kept.
										string convertedFormula = BrSystemTemplate.Instance.ExcelApplication.ConvertFormula(source, XlReferenceStyle.xlR1C1, XlReferenceStyle.xlA1, XlReferenceType.xlRelRowRelColumn);
										if (convertedFormula != null)
										{
											source = convertedFormula;
										}

                                        // Sources in another workbook are skipped.
                                        if (!FormulaUtil.IsExternalWorkBook(BrSystemTemplate.Instance.ExcelApplication.ActiveWorkbook.Name, sheetDataSource))
                                        {
											string sourceSheetName = string.Empty;

											// Three source forms are handled. Without spaces,
											// "Data!$A$1:$D$20" gives the sheet "Data". With
											// spaces and a workbook part, the name is read between
											// "]" and the last quote. With spaces only, "'My
											// Data'!$A$1:$D$20" gives "My Data".
											if (!source.Contains(" "))
											{
												if (source.Contains("["))
												{
													// When quoted, the count equals the index of "]",
													// which removes the workbook part and keeps the
													// quote. For example, "'[Book1.xlsx]Data'!A1:B2"
													// becomes "'Data'!A1:B2". Unquoted,
													// "[Book1.xlsx]Data!A1:B2" becomes "Data!A1:B2".
													if (source.StartsWith("'"))
													{
														source = source.Remove(source.IndexOf('['), source.IndexOf(']'));
													}
													else
													{
														source = source.Remove(source.IndexOf('['), source.IndexOf(']') + 1);
													}
												}
												sourceSheetName = source.LastIndexOf('!') != -1 ? source.Substring(0, source.LastIndexOf('!')) : string.Empty;
												if (sourceSheetName.StartsWith("'") && sourceSheetName.EndsWith("'"))
												{
													sourceSheetName = sourceSheetName.Substring(1, sourceSheetName.Length - 2);
												}
											}
											else if (source.Contains("["))
											{
												int firstBracket = source.IndexOf("]");
												int lastQuote = source.LastIndexOf("'");

												sourceSheetName = source.Substring(firstBracket + 1, lastQuote - firstBracket - 1);
												firstBracket = source.IndexOf("[");
												lastQuote = source.IndexOf("]");
												source = source.Remove(firstBracket, lastQuote - firstBracket + 1);
											}
											else
											{
												int exclamation = source.LastIndexOf("!");
												sourceSheetName = source.Substring(0, exclamation);
												if (sourceSheetName.StartsWith("'"))
												{
													sourceSheetName = sourceSheetName.Substring(1, sourceSheetName.Length - 2);
												}
											}

											// The Excel sheet is mapped back to its report sheet,
											// and that sheet's saved name is used instead of the
											// name found in the formula.
											sourceSheetName = BrDesignTemplate.Instance.FindSheet(BrDesignTemplate.Instance.ReportBook.ReportSheets, BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(sourceSheetName)).SheetName;
											
											if (sourceSheetName.Contains(" "))
												sourceSheetName = "='" + sourceSheetName + "'";
											else
												sourceSheetName = "=" + sourceSheetName;


											// Two hidden pivot display items mark the start and
											// end cells of the source, with row and column -1
											// because they belong to no layout cell. For
											// "Data!$A$1:$D$20" the formulas are "=Data!$A$1" and
											// "=Data!$D$20".
											string pivotFormula = sourceSheetName + source.Substring(source.IndexOf('!'), source.IndexOf(':') - source.IndexOf('!'));
											PivotDisplayItem pivotDisplayItem = (PivotDisplayItem)CreateDisplayItem(pivotFormula, -1, -1, false, true, typeof(PivotDisplayItem));
											pivotDisplayItem.PivotName = pivot.Name;
											pivotDisplayItem.PivotSourceStart = true;
											displayItems.Add(pivotDisplayItem);

											pivotFormula = sourceSheetName + source.Substring(source.IndexOf('!'), 1) + source.Substring(source.IndexOf(':') + 1, source.Length - source.IndexOf(':') - 1);
											pivotDisplayItem = (PivotDisplayItem)CreateDisplayItem(pivotFormula, -1, -1, false, true, typeof(PivotDisplayItem));
											pivotDisplayItem.PivotName = pivot.Name;
											pivotDisplayItem.PivotSourceStart = false;
											displayItems.Add(pivotDisplayItem);
										}
									}
								}
							}
						}
				}

			}
			firstReportSheetIteration = false;
		}
		/// <summary>
		/// Only a display item made of a single date field gets a date format, and only when its
		/// design cell is not already formatted as a date.
		/// </summary>
		private void FormatCellToDate(DesignSection rowSection, DisplayItem item, int row, int col)
		{
			if (item.Segments.Count == 1)
			{
				FormulaFragment singleSection = (FormulaFragment)item.Segments[0];
				if (singleSection.Type == SegmentType.Field && singleSection.Item.Type == Datatype.TypeDate)
				{
					IExcelRange itemRange = rowSection.ReportSheet.ExcelDesignSheet.GetRange(row, col);
					if (!FormulaUtil.IsCellFormattedToDate(itemRange.NumberFormat))
					{
						// The UI culture's short date pattern is used.
						itemRange.NumberFormat = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern;
					}
				}
			}
		}
        /// <summary>
        /// Scans the used range in row-major order for cells whose text contains the data-table
        /// function name. Consecutive cells with identical formula text form one run, whose first
        /// and last cells are recorded. For example, a formula filling B2:C3 alone gives {2,2,3,3}.
        /// When a formula text reappears after another one, its first run is kept. An
        /// ExcelException is logged and the tables keep whatever was filled so far.
        /// </summary>
        public void CacheExcelDataTable(VirtualSheet virtualSheet)
		{
			object obj = null;
            string value = null;
			bool found = false;
			string prevInputCell = null;
			int [] currInputCell = new int[4];
			string currInputCellValue = null;
			string[] currInputCellString = new string[2];
			DataTableBeginEnd.Clear();
			RowColInputCells.Clear();
			try
			{
				for (int row = 1; row <= virtualSheet.RowCount; row++)
				{
					for(int col = 1; col <= virtualSheet.ColCount; col++)
					{
						obj = virtualSheet.UsedRange[row, col];
						if (obj is string)
						{
							value = (string)obj;
                            if (value.Contains(BrDesignTemplate.Instance.DataTableFunctionName))
							{
								found = true;

								if (value == prevInputCell)
								{
									currInputCell[2] = row;
									currInputCell[3] = col;
								}
								else
								{
									if (prevInputCell != null && !DataTableBeginEnd.ContainsKey(prevInputCell))
									{
                                        int[] temp = new int[4];
										// The run is stored as a copy because currInputCell is
										// reused for the next run.
										temp = (int[]) currInputCell.Clone();
										DataTableBeginEnd.Add(prevInputCell, temp);
									}
									prevInputCell = value;
									currInputCell[0] = row;
									currInputCell[1] = col;
									currInputCell[2] = row;
									currInputCell[3] = col;
									currInputCellValue = value;
                                    // The arguments are the text between the last "(" and the last
                                    // ")", split at commas, so "...(A1,B1)" gives ["A1","B1"].
                                    value = value.Substring(value.LastIndexOf('('));
                                    value = value.Substring(1, value.LastIndexOf(')') - 1);
                                    currInputCellString = value.Split(',');
									if (!RowColInputCells.ContainsKey(currInputCellValue))
									{
										RowColInputCells.Add(currInputCellValue, currInputCellString);
									}
								}
							}
						}
					}
				}

				if (found == true)
				{
					// The last run is stored directly, because the array is not changed again.
					if (!DataTableBeginEnd.ContainsKey(prevInputCell))
					{
						DataTableBeginEnd.Add(prevInputCell, currInputCell);
					}
					ValidateExcelDataTable();
				}
			}
			catch (ExcelException)
			{
                ExecutionLogger.LogDebugMessage("CacheExcelDataTable() failed for sheet:" + this.SheetName);
			}
		}

		private string ResolveRepItemFunction(string entry)
		{
			return FormulaUtil.ResolveRepItemFunction(entry);
		}

		private void ValidateExcelDataTable()
		{
		}

		/// <summary>
		/// Reports a data-table error at a display-item cell: the input-cell message for InputCell,
		/// and the range message for any other setting type.
		/// </summary>
		private void RaiseErrorForExcelDataTable(int row, int col, Weltador.Application.Br.Core.Enumerations.ExcelDataTableSettingType type)
		{
			Location location = new Location();
			string message = "";
			location.Type = LocationType.DisplayItem;
			location.RowIndex = row;
			location.ColIndex = col;
			location.Sheet = this;
			if (type == ExcelDataTableSettingType.InputCell)
			{
				message = Translations.Instance.ERRDATATABLEINPUTCELLINREPEATER;
			}
			else
			{
				message = Translations.Instance.ERRDATATABLERANGEINREPEATER;
			}
			ErrorManager.ReportError(message, location);
		}

		/// <summary>
		/// Records a search result for each cell whose formula refers to itemId, or to any item
		/// when itemId equals StringUtil.AnyValue. Write-back items on the cell are checked the
		/// same way through a synthetic IFSREPITEM formula. With throwErrors set, parse errors
		/// propagate. With returnAfterFirstOccurence set, the search stops at the first match.
		/// </summary>
		private void SearchForDisplayItem(VirtualSheet layoutSheet, int rowStart, int rowStop, int colStart, int colStop, string itemId, bool returnAfterFirstOccurence, bool throwErrors)
		{
			for (int row = rowStart; row <= rowStop; row++)
			{
				for (int col = colStart; col <= colStop; col++)
				{
					DisplayItem displayItem;
					object displayItemCell = layoutSheet.Get(row, col);
					if (displayItemCell is string)
					{
						displayItem = CreateDisplayItem((string)displayItemCell, row, col, true, throwErrors, typeof(DisplayItem));
						if (displayItem != null)
						{
							foreach (FormulaFragment fragment in displayItem.Segments)
							{
								if (fragment.Item != null)
								{
									if (fragment.Item.Id == itemId || StringUtil.AnyValue.Equals(itemId))
									{
										Location location = new Location();
										location.Type = LocationType.DisplayItem;
										location.Sheet = this;
										location.ColIndex = col;
										location.RowIndex = row;
										ResultItem reportParameter = new ResultItem(ReportGenerationUtil.Instance.SearchResultItems.Count + 1, location, LocationType.DisplayItem);
										ReportGenerationUtil.Instance.SearchResultItems.Add(reportParameter);
										if (returnAfterFirstOccurence)
										{
											return;
										}
									}
								}
							}
						}
					}
					foreach (WriteBackItem item in mWriteBackItems.Values)
					{
						if (!item.IsEmpty && item.FactItem != null)
						{
							if (item.RowIndex == row && item.ColIndex == col)
							{
								string formula = "=IFSREPITEM(\"" + item.ItemId + "\")";
								displayItem = CreateDisplayItem(formula, row, col, false, throwErrors, typeof(DisplayItem));
								if (displayItem != null)
								{
									foreach (FormulaFragment fragment in displayItem.Segments)
									{
										if (fragment.Item != null)
										{
											if (fragment.Item.Id == itemId || StringUtil.AnyValue.Equals(itemId))
											{
												Location writeBackLocation = new Location();
												writeBackLocation.Type = LocationType.CellWriteBackItem;
												writeBackLocation.Sheet = this;
												writeBackLocation.ColIndex = col;
												writeBackLocation.RowIndex = row;
												ResultItem searchResult = new ResultItem(ReportGenerationUtil.Instance.SearchResultItems.Count + 1, writeBackLocation, LocationType.CellWriteBackItem);
												ReportGenerationUtil.Instance.SearchResultItems.Add(searchResult);
												if (returnAfterFirstOccurence)
												{
													return;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Matches charts by reference, since == on interface-typed values compares references.
		/// Returns null when no design chart wraps the given chart.
		/// </summary>
		private Weltador.Application.Br.Generation.Charts.DesignChart GetChart(IExcelChartObject excelChart)
		{
			foreach(Weltador.Application.Br.Generation.Charts.DesignChart designChart in mCharts)
			{
				if(designChart.ExcelChart == excelChart.Chart)
				{
					return designChart;
				}
			}
			return null;
		}

		/// <summary>
		/// To scan through the worksheet and look for charts
		/// </summary>
		/// <param name="excelWorksheet"></param>
		public void ScanForCharts(IExcelWorksheet excelWorksheet)
		{
			// Starts again from an empty list. Pivot charts are skipped, and only charts whose
			// formulas scan successfully are kept. Each kept chart is numbered one past the
			// current count, so the numbers run 1, 2, 3 across kept charts.
			mCharts.Clear();
			DesignChart designChart;
		    foreach(IExcelChartObject excelChartObject in excelWorksheet.ChartObjects)
			{
				if(excelChartObject.Chart.PivotLayout?.ContextObject == null)
				{
					designChart = new DesignChart(excelChartObject,mCharts.Count + 1);
					if (designChart.ScanFormulas(this))
					{
						mCharts.Add(designChart);
					}
				}
			}
			// A chart without its own sections falls back to the sheet's root row and column
			// sections.
			foreach(DesignChart dc in mCharts)
			{
				if(dc.RowSection == null)
				{
					dc.RowSection = mDesignSectionRows;
				}
				if(dc.ColSection == null)
				{
					dc.ColSection = mDesignSectionColumns;
				}
			}
		}

		/// <summary>
		/// To scan chart sheets for DesignCharts.
		/// This method can accept single chart sheet as well as a chart sheets with
		/// embedded charts.
		/// </summary>
		/// <param name="excelChart"></param>
		public void ScanForCharts(IExcelChart excelChart)
		{
			// The list is always cleared, so a null chart leaves it empty. The chart sheet's own
			// chart is scanned first, then its embedded charts, and equations are set for each
			// kept one.
			mChartSheetCharts.Clear();

			if(excelChart != null)
			{
				DesignChart designChart = new DesignChart(excelChart,mChartSheetCharts.Count + 1);
				if(designChart.ScanFormulas(this))
				{
					mChartSheetCharts.Add(designChart);
				}

				foreach(IExcelChartObject excelChartObject in excelChart.ChartObjects)
				{
					designChart = new DesignChart(excelChartObject.Chart,mChartSheetCharts.Count + 1);
					if(designChart.ScanFormulas(this))
					{
						mChartSheetCharts.Add(designChart);
					}
				}
			}
			foreach(DesignChart dc in mChartSheetCharts)
			{
				if(dc.RowSection == null)
				{
					dc.RowSection = mDesignSectionRows;
				}
				if(dc.ColSection == null)
				{
					dc.ColSection = mDesignSectionColumns;
				}
			}
			foreach(DesignChart dc in mChartSheetCharts)
			{
				SetChartEquations(dc.ExcelChart);
			}
		}
		/// <summary>
		/// Uses the report sections, so it must run after DefineReportSections or after a load that
		/// created them. Only the first matching chart is updated.
		/// </summary>
		public void SetChartEquations(IExcelChart excelChart)
		{
			foreach(DesignChart designChart in mChartSheetCharts)
			{
				if(designChart.ExcelChart == excelChart)
				{
					designChart.SetEquations(this.mReportSectionRows, this.mReportSectionColumns);
					break;
				}
			}
		}
		/// <summary>
		/// Updates the equations of every embedded chart on the worksheet that is known in mCharts.
		/// </summary>
		public void SetChartEquations(IExcelWorksheet worksheet)
		{
			DesignChart designChart;
			foreach(IExcelChartObject excelChartObject in worksheet.ChartObjects)
			{
				designChart = GetChart(excelChartObject);
				if(designChart != null)
				{
					designChart.SetEquations(this.mReportSectionRows, this.mReportSectionColumns);
				}
			}
		}

		/// <summary>
		/// Validates each area in turn and reports problems through ErrorManager. The same Location
		/// object is passed on and overwritten by the cell and detail checks, so later reports see
		/// the fields they set.
		/// </summary>
		public void Validate()
		{
			Location location = new Location();
			location.Type = LocationType.CriteriaSheet;
			location.Sheet = this;
			if (mCriterias != null)
			{
				mCriterias.Validate(location);
			}
			mDesignSectionColumns.Validate(location);
			mDesignSectionRows.Validate(location);
			ValidateCellCriterias(location);
			ValidateDetailItems(location);
			ValidateWriteBack();
			ValidateSheetRepeatingItem();
            ValidateStructureRepeaters(location);
		}

        /// <summary>
        /// At most one design row per sheet may use dynamic structure repeaters; design columns are
        /// not counted.
        /// </summary>
        private void ValidateStructureRepeaters(Location loc)
        {
            int dynamicStructureRepeaterCount = 0;
            foreach (IDesignRow designRow in mDesignSectionRows.DesignRows)
            {
                if (((DesignRow)designRow).DynamicStructureRepeatersUsed)
                {
                    dynamicStructureRepeaterCount++;
                }
            }

            if (dynamicStructureRepeaterCount > 1)
                ErrorManager.ReportError(Translations.Instance.MSGDYNAMICROWSPERSHEET, loc);
            
        }

		/// <summary>
		/// Each cell that has criteria is validated, and its cell formula is checked too.
		/// </summary>
		private void ValidateCellCriterias(Location loc)
		{
			foreach (Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey cellKey in mCellCriterias.Keys)
			{
				loc.Type = LocationType.CellCriteria;
				loc.ColIndex = cellKey.ColIndex;
				loc.RowIndex = cellKey.RowIndex;
				((Criterias)mCellCriterias[cellKey]).Validate(loc);
				ValidateCellFormula(loc);
			}
		}

		/// <summary>
		/// Items are validated first, then group keys are rebuilt, which can merge groups. Each
		/// group is refreshed, and only groups that still have members are validated.
		/// </summary>
		public void ValidateWriteBack()
		{
			foreach (object o in mWriteBackItems.Values)
			{
				WriteBackItem item = (WriteBackItem)o;
				item.Validate();
			}
			this.ReCreateWriteBackGroupKeys();
			foreach (WriteBackGroup group in mWriteBackGroups.Values)
			{
				group.Refresh();
                if(group.MemberCount > 0)
				    group.Validate();
			}
		}

		/// <summary>
		/// Reports a cell formula that uses IFSREPITEMSWITCHSIGN together with one of the item or
		/// parameter functions. A formula using only IFSREPITEMSWITCHSIGN passes, because
		/// "IFSREPITEM(" is not part of "IFSREPITEMSWITCHSIGN(".
		/// </summary>
		private void ValidateCellFormula(Location location)
		{
			object excellFormula = location.Sheet.ExcelDesignSheet.GetFormula(location.RowIndex, location.ColIndex);
            if (excellFormula != null)
            {
                string formula = excellFormula.ToString();
                if (formula.Contains("IFSREPITEM(") || formula.Contains("IFSREPITEMABS(") || formula.Contains("IFSREPPARAM("))
                {
                    if (formula.Contains("IFSREPITEMSWITCHSIGN("))
                    {
                        Location formulaLocation = new Location();
                        formulaLocation.Type = LocationType.CellFormula;
                        formulaLocation.RowIndex = location.RowIndex;
                        formulaLocation.ColIndex = location.ColIndex;
                        formulaLocation.Sheet = location.Sheet;
                        ErrorManager.ReportError(Translations.Instance.MSGERRORSWITCHUSAGE, formulaLocation);
                    }
                }
            }
        }
		/// <summary>
		/// For each enabled zoom-in and drill-down item, every child id must resolve to a metadata
		/// item. At least one enabled child must be a FactItem. An unresolved child is reported and
		/// does not count as a fact item.
		/// </summary>
		private void ValidateDetailItems(Location loc)
		{
			foreach (DictionaryEntry kvpair in mZoomInDesignItems.ZoomInItems)
			{
				ZoomInDesignItem item = kvpair.Value as ZoomInDesignItem;
				Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey cellKey = kvpair.Key as Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey;
				int leftEdgeItemCount = 0;
				if (item.Enabled)
				{
					foreach (string childkey in item.ZoomInItemList.Keys)
					{
						MetaDataItem childItem = BrSystemTemplate.Instance.GetMetaDataItem(childkey);
						if (childItem == null)
						{
							loc.Type = LocationType.CellZoomIn;
							loc.ColIndex = cellKey.ColIndex;
							loc.RowIndex = cellKey.RowIndex;
							ErrorManager.ReportError(string.Format(Translations.Instance.MSGDETAILITEMNOTFOUND, childkey), loc);
						}
						if (item.ZoomInItemList[childkey].Enabled && childItem is FactItem)
						{
							leftEdgeItemCount++;
						}
					}
					if (leftEdgeItemCount == 0)
					{
						loc.Type = LocationType.CellZoomIn;
						loc.ColIndex = cellKey.ColIndex;
						loc.RowIndex = cellKey.RowIndex;
						ErrorManager.ReportError(Translations.Instance.MSGMEASURELIGHTREQD, loc);
					}
				}
			}
			foreach (DictionaryEntry kvpair in mDrillDownDesignItems.DrillDownItems)
			{
				DrillDownDesignItem item = kvpair.Value as DrillDownDesignItem;
				Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey cellKey = kvpair.Key as Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey;
				int leftEdgeItemCount = 0;
				if (item.Enabled)
				{
					foreach (string childkey in item.DrillDownItemList.Keys)
					{
						MetaDataItem childItem = BrSystemTemplate.Instance.GetMetaDataItem(childkey);
						if (childItem == null)
						{
							loc.Type = LocationType.CellDrillDown;
							loc.ColIndex = cellKey.ColIndex;
							loc.RowIndex = cellKey.RowIndex;
							ErrorManager.ReportError(string.Format(Translations.Instance.MSGDETAILITEMNOTFOUND, childkey), loc);
						}
						if (item.DrillDownItemList[childkey].Enabled && childItem is FactItem)
						{
							leftEdgeItemCount++;
						}
					}
					if (leftEdgeItemCount == 0)
					{
						loc.Type = LocationType.CellDrillDown;
						loc.ColIndex = cellKey.ColIndex;
						loc.RowIndex = cellKey.RowIndex;
						ErrorManager.ReportError(Translations.Instance.MSGMEASURELIGHTREQD, loc);
					}
				}
			}
		}
		/// <summary>
		/// Only original repeating sheets are checked. Position 0 marks errors about the repeating
		/// item, which must exist and must not be a structure item. Position 1 marks errors about
		/// the sheet name prefix.
		/// </summary>
		private void ValidateSheetRepeatingItem()
		{
			if (isRepeatingSheet && isOriginalSheet)
			{
				Location loc = new Location();
				loc.Type = LocationType.RepeaterSheet;
				loc.Sheet = this;
				loc.DataItemId = repeatingItem != null ? repeatingItem.Id : null;
				if (repeatingItem == null)
				{
					ErrorManager.ReportError(Translations.Instance.MSGCRITERIAROWDIMFACTNOTFOUND, loc);
				}
				else
				{
					loc.Position = 0;
					if (repeatingItem.IsStructureItem())
					{
						ErrorManager.ReportError(Translations.Instance.MSGSTRUCTSHEETREP, loc);
					}
				}
				// A sheet name prefix may not hold a character that Excel forbids in sheet names, nor
				// start or end with a quote.
				if (sheetNamePrefix.IndexOfAny(new char[]{'/','\\', '?', ':', '*', '[', ']'}) >= 0 || sheetNamePrefix.StartsWith("'") || sheetNamePrefix.EndsWith("'"))
				{
					loc.Position = 1;
					ErrorManager.ReportError(Translations.Instance.MSGVALIDATESHEETNAME,loc);
				}
			}
		}
		/// <summary>
		/// Iterates a clone so the live items can change during the loop. For each cell, children
		/// whose metadata no longer exists are removed. If the cell's fact item supports zoom-in,
		/// items from the fact map that are missing get added, and those whose
		/// UserDefinedDisplayOrder changed are replaced; otherwise the list is cleared. Cells whose
		/// formula does not resolve to a fact item keep their list after the removal step.
		/// </summary>
		private void SynchronizeZoomInItems()
		{

			foreach (DictionaryEntry kvpair in this.mZoomInDesignItems.Clone().ZoomInItems)
			{
				ZoomInDesignItem templateItem = kvpair.Value as ZoomInDesignItem;
				Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey cellKey = kvpair.Key as Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey;
				ZoomInDesignItem currentItem = mZoomInDesignItems.ZoomInItems[cellKey] as ZoomInDesignItem;
				IExcelRange displayCell = ExcelDesignSheet.Cells(cellKey.RowIndex, cellKey.ColIndex);
				MetaDataItem metaDataItem = GetDisplayItem(displayCell.Formula.ToString(), cellKey.RowIndex, cellKey.ColIndex, null);
				foreach (KeyValuePair<string, DetailDisplayItem> childDetail in templateItem.ZoomInItemList)
				{
					if (BrSystemTemplate.Instance.GetMetaDataItem(childDetail.Key.ToString()) == null)
					{
						currentItem.ZoomInItemList.Remove(childDetail.Key);
					}
				}
				if (metaDataItem != null && metaDataItem is FactItem)
				{
					if (((FactItem)metaDataItem).SupportsZoomIn)
					{
						foreach (KeyValuePair<string, DetailDisplayItem> item in new Dictionary<string, DetailDisplayItem>(BrSystemTemplate.Instance.GetFactMap(((FactItem)metaDataItem).DataSource.FactId).ZoomInItems))
						{
							DetailDisplayItem itemFromTable = item.Value.Clone();
							DetailDisplayItem found = null;
							if (!templateItem.ZoomInItemList.TryGetValue(item.Key, out found))
							{
								if (BrSystemTemplate.Instance.GetMetaDataItem(item.Key.ToString()) != null)
								{
									currentItem.ZoomInItemList.Add(item.Key, itemFromTable);
								}
							}
							else
							{
								if (itemFromTable.UserDefinedDisplayOrder != found.UserDefinedDisplayOrder)
								{
									currentItem.ZoomInItemList.Remove(item.Key);
									currentItem.ZoomInItemList.Add(item.Key, itemFromTable);
								}
							}
						}
					}
					else
					{
						currentItem.ZoomInItemList.Clear();
					}
				}
			}
		}

		/// <summary>
		/// Same synchronisation as SynchronizeZoomInItems, against the fact map's drill-down items
		/// and SupportsDrillDown.
		/// </summary>
		private void SynchronizeDrillDownItems()
		{
			foreach (DictionaryEntry kvpair in this.mDrillDownDesignItems.Clone().DrillDownItems)
			{
				DrillDownDesignItem templateItem = kvpair.Value as DrillDownDesignItem;
				Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey cellKey = kvpair.Key as Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey;
				DrillDownDesignItem currentItem = mDrillDownDesignItems.DrillDownItems[cellKey] as DrillDownDesignItem;
				IExcelRange displayCell = ExcelDesignSheet.Cells(cellKey.RowIndex, cellKey.ColIndex);
				MetaDataItem metaDataItem = GetDisplayItem(displayCell.Formula.ToString(), cellKey.RowIndex, cellKey.ColIndex, null);
				foreach (KeyValuePair<string, DetailDisplayItem> childDetail in templateItem.DrillDownItemList)
				{
					if (BrSystemTemplate.Instance.GetMetaDataItem(childDetail.Key.ToString()) == null)
					{
						currentItem.DrillDownItemList.Remove(childDetail.Key);
					}
				}
				if (metaDataItem != null && metaDataItem is FactItem)
				{
					Dictionary<string, DetailDisplayItem> factMapDrillDownItems = new Dictionary<string, DetailDisplayItem>(BrSystemTemplate.Instance.GetFactMap(((FactItem)metaDataItem).DataSource.FactId).DrillDownItems);
					if (((FactItem)metaDataItem).SupportsDrillDown)
					{
						foreach (KeyValuePair<string, DetailDisplayItem> item in factMapDrillDownItems)
						{
							DetailDisplayItem itemFromTable = item.Value.Clone();
							DetailDisplayItem found = null;
							if (!templateItem.DrillDownItemList.TryGetValue(item.Key, out found))
							{
								if (BrSystemTemplate.Instance.GetMetaDataItem(item.Key.ToString()) != null)
								{
									currentItem.DrillDownItemList.Add(item.Key, itemFromTable);
								}
							}
							else
							{
								if (itemFromTable.UserDefinedDisplayOrder != found.UserDefinedDisplayOrder)
								{
									currentItem.DrillDownItemList.Remove(item.Key);
									currentItem.DrillDownItemList.Add(item.Key, itemFromTable);
								}
							}
						}
					}
					else
					{
						currentItem.DrillDownItemList.Clear();
					}
				}
			}
		}
		public void SynchronizeZoomInDrillDownItems()
		{
			SynchronizeZoomInItems();
			SynchronizeDrillDownItems();
		}
		#region	 IReportSerializeable Members
		/// <summary>
		/// One method both writes and reads. Start and End calls, and element order, must match in
		/// both directions. Most elements are optional on read and are taken only when
		/// IsStartElement finds them, so a missing element keeps the current field value. The
		/// exceptions are the hidden sheet name, which becomes null, and the repeating details,
		/// which follow their flag.
		/// </summary>
		public void Exchange(IReportSerializer serializer)
		{
			serializer.Start("sheet");
			if (serializer.ReadMode)
			{
				mSheetName = serializer.Exchange("name", (string)null);
			}
			else
			{
				serializer.Exchange("name", this.mSheetName);
			}
			// A file without a hidden sheet name loads with null, which turns ClearReportSheet
			// into a no-op.
			if (serializer.WriteMode || serializer.IsStartElement("hidden_sheet_name"))
			{
				mHiddenSheetName = serializer.Exchange("hidden_sheet_name", this.mHiddenSheetName);
			}
			else
			{
				mHiddenSheetName = null;
			}
			if (serializer.WriteMode || serializer.IsStartElement("is_protected"))
			{
				isProtected = serializer.Exchange("is_protected", isProtected);
			}
			if (serializer.WriteMode || serializer.IsStartElement("is_user_hidden_sheet"))
			{
				isUserHiddenSheet = serializer.Exchange("is_user_hidden_sheet", isUserHiddenSheet);
			}

			// On load the sheet is bound by name: to the visible sheet in design mode, or to the
			// hidden sheet in execute and report mode, which are saved after the swap that shows
			// the executed sheets (a sheet without a hidden copy keeps its design under its name).
			if (serializer.ReadMode)
			{
				// In Report mode only the hidden sheet can bind. When no worksheet matches,
				// mDesignSheet keeps whatever it held before the load.
				foreach (IExcelWorksheet xlw in BrSystemTemplate.Instance.ExcelApplication.ExecWb.WorkSheets)
				{
					if (xlw.Name.Equals(mSheetName))
					{
						if (BrSystemTemplate.Instance.Mode == ReportMode.Design || (BrSystemTemplate.Instance.Mode == ReportMode.Execute && string.IsNullOrEmpty(mHiddenSheetName)))
						{
							mDesignSheet = xlw;
						}
					}
					else if (mHiddenSheetName != null && xlw.Name.Equals(mHiddenSheetName) && (BrSystemTemplate.Instance.Mode == ReportMode.Report || BrSystemTemplate.Instance.Mode == ReportMode.Execute))
					{
						mDesignSheet = xlw;
					}
				}
			}

			serializer.Start("design_section_rows");
			mDesignSectionRows.Exchange(serializer);
			serializer.End("design_section_rows");

			serializer.Start("design_section_columns");
			mDesignSectionColumns.Exchange(serializer);
			serializer.End("design_section_columns");

			// Report sections are written only when both exist. On read, they are created around
			// this sheet's design sections before their content is loaded.
			if (serializer.WriteMode && mReportSectionColumns != null && mReportSectionRows != null)
			{
				serializer.Start("report_sections");
				mReportSectionColumns.Exchange(serializer);
				mReportSectionRows.Exchange(serializer);
				serializer.End("report_sections");
			}
			else if (serializer.ReadMode && serializer.IsStartElement("report_sections"))
			{
				serializer.Start("report_sections");
				mReportSectionColumns = new ReportSectionRoot(mDesignSectionColumns);
				mReportSectionRows = new ReportSectionRoot(mDesignSectionRows);
				mReportSectionColumns.Exchange(serializer);
				mReportSectionRows.Exchange(serializer);
				serializer.End("report_sections");
			}

			// The three detail tables share one presence test, so they are always written and read
			// together and in this order.
			if (serializer.WriteMode || serializer.ReadMode && serializer.IsStartElement("ZoomInConfigurations"))
			{
				mZoomInDesignItems.Exchange(serializer);
				mDrillDownDesignItems.Exchange(serializer);
				mReportDesignLinkItems.Exchange(serializer);
			}

			if (serializer.WriteMode || serializer.IsStartElement("sheet_criteria"))
			{
				serializer.Start("sheet_criteria");
				mCriterias.Exchange(serializer);
				serializer.End("sheet_criteria");
			}

			if (serializer.WriteMode || serializer.IsStartElement("criterias"))
			{
				mCellCriterias = serializer.Exchange("criterias", typeof(Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey), typeof(Criterias), mCellCriterias);
			}
			// Empty write-back items and empty groups are pruned from the live tables before
			// writing, so saving changes the in-memory state too.
			if (serializer.WriteMode)
			{
				DeleteEmptyWriteBack();
			}

			if (serializer.WriteMode || serializer.IsStartElement("write_back_items"))
			{
				mWriteBackItems = serializer.Exchange("write_back_items", typeof(Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey), typeof(WriteBackItem), mWriteBackItems);
				if (serializer.ReadMode)
				{
					// After loading, each item gets its location from its key. Groups are finished
					// in LoadDoneWriteBackGroups once they too are read.
					this.LoadDoneWriteBackItems();
				}
			}

			if (serializer.WriteMode || serializer.IsStartElement("write_back_groups"))
			{
				mWriteBackGroups = serializer.Exchange("write_back_groups", typeof(WriteBackGroupKey), typeof(WriteBackGroup), mWriteBackGroups);
				if (serializer.ReadMode)
				{
					this.LoadDoneWriteBackGroups();
				}
			}

			if (serializer.WriteMode || serializer.IsStartElement("max_rows_after_execution"))
			{
				maxRowsAfterExecution = serializer.Exchange("max_rows_after_execution", maxRowsAfterExecution);
			}
			if (serializer.WriteMode || serializer.IsStartElement("max_cols_after_execution"))
			{
				maxColsAfterExecution = serializer.Exchange("max_cols_after_execution", maxColsAfterExecution);
			}

			if (serializer.WriteMode)
			{
				List<UrlItem> itemList = urlItems.Items();
				serializer.Exchange<UrlItem>("reportsheet_url_items", typeof(UrlItem), itemList);
			}
			else
			{
				if (serializer.IsStartElement("reportsheet_url_items"))
				{
					urlItems.Clear();
					// On read the URL items are replaced by the loaded list.
					List<UrlItem> itemList = serializer.Exchange<UrlItem>("reportsheet_url_items", typeof(UrlItem), null);
					foreach (UrlItem item in itemList)
					{
						urlItems.AddItem(item);
					}
				}
			}

			if (serializer.WriteMode || serializer.IsStartElement("is_repeating_sheet"))
			{
				isRepeatingSheet  = serializer.Exchange("is_repeating_sheet", isRepeatingSheet);
				// The repeating item, original flag, sorting, prefix settings, parent name and
				// value are written only for repeating sheets. On read, the item id is resolved
				// through GetMetaDataItem.
				if (isRepeatingSheet)
				{
					if (serializer.WriteMode)
					{
						serializer.Exchange("repeating_item", repeatingItem.Id);
					}
					else
					{
						repeatingItem = BrSystemTemplate.Instance.GetMetaDataItem(serializer.Exchange("repeating_item", (string)null));
					}
					isOriginalSheet = serializer.Exchange("original_sheet", isOriginalSheet);

                    //code for sheet sorting 
                    sheetSorting = serializer.Exchange("sheet_sorting", sheetSorting);
                    
					isCustomSheetName = serializer.Exchange("prefix_sheet_name_with_item", isCustomSheetName);
                    sheetNamePrefix = serializer.Exchange("sheet_name_prefix", sheetNamePrefix);
					
					if (serializer.WriteMode || serializer.IsStartElement("parent_sheet_name"))
					{
						// A parent name exists only for sheets generated from a repeating sheet.
						// On write, the live parent's name is preferred over the stored one.
						if (isRepeatingSheet && !isOriginalSheet)
						{
							if (serializer.WriteMode)
							{
								if (parentSheet != null)
								{
									serializer.Exchange("parent_sheet_name", parentSheet.mSheetName);
								}
								else
								{
									serializer.Exchange("parent_sheet_name", parentSheetName);
								}
							}
							else
							{
								parentSheetName = serializer.Exchange("parent_sheet_name", parentSheetName);
							}
						}
					}
					if (serializer.WriteMode || serializer.IsStartElement("repeating_value"))
					{
						if (serializer.WriteMode)
						{
							if (repeatingValue != null)
							{
								serializer.Exchange("repeating_value", repeatingValue.ToString());
							}
						}
						else if (serializer.ReadMode)
						{
							// The value comes back as a string, whatever type it had before
							// saving.
							repeatingValue = serializer.Exchange("repeating_value", (string)null);
						}
					}
				}
			}
			if (serializer.WriteMode || serializer.IsStartElement("is_fixed_sheet"))
			{
				isFixedSheet = serializer.Exchange("is_fixed_sheet", isFixedSheet);

				// A fixed sheet is not among the repeated sheets, as all other sheets are, so its
				// worksheet object is fetched from the execution workbook here; executing it then
				// refreshes that sheet.
				if (isFixedSheet)
				{
					mDesignSheet = BrSystemTemplate.Instance.ExcelApplication.ExecWb.GetExcelSheet(mSheetName);
				}
			}
			if (serializer.WriteMode || serializer.IsStartElement("is_fixed_sheet_refresh_pivots"))
			{
				// The value written comes from the property, which returns false for a sheet that
				// is not fixed. The value read goes straight into the field.
				isFixedSheetRefreshPivots = serializer.Exchange("is_fixed_sheet_refresh_pivots", this.IsFixedSheetRefreshPivots);
			}
			if (serializer.WriteMode || serializer.IsStartElement("disabled_for_Execution"))
			{
				disabledForExecution = serializer.Exchange("disabled_for_Execution", disabledForExecution);
			}

			// Named ranges are handled only when IsStartElement reports them, in both modes. On
			// read they are repaired by NameManager for this sheet and then added to
			// designModeRanges.
			if (serializer.IsStartElement("DesignModeRanges"))
			{
				if (serializer.WriteMode)
				{
					Hashtable tempTable = new Hashtable();
					foreach (var namerange in designModeRanges)
					{
						IStringSerializer nameKey = SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
						nameKey.Value = namerange.Key.ToString();
						IStringSerializer nameValue = SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
						nameValue.Value = namerange.Value.ToString();
						tempTable.Add(nameKey, nameValue);
					}
					tempTable = serializer.Exchange("DesignModeRanges", typeof(IStringSerializer), typeof(IStringSerializer), tempTable);
				}
				else
				{
                    Hashtable tempTable = new Hashtable();
					tempTable = serializer.Exchange("DesignModeRanges", typeof(IStringSerializer), typeof(IStringSerializer), tempTable);
                    NameManager.RepairNameRanges(tempTable, new List<IReportSheet>() { this });
                    foreach (DictionaryEntry dictionaryEntry in tempTable)
                    {
                        IStringSerializer nameValue = dictionaryEntry.Value as IStringSerializer;
                        designModeRanges.Add((dictionaryEntry.Key as IStringSerializer).Value, nameValue.Value);
                    }
				}
			}

			if (serializer.IsStartElement("ExecutedModeRanges"))
			{
				if (serializer.WriteMode)
				{
					Hashtable tempTable = new Hashtable();
					foreach (var namerange in executedModeRanges)
					{
						IStringSerializer nameKey = SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
						nameKey.Value = namerange.Key.ToString();
						IStringSerializer nameValue = SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
						nameValue.Value = namerange.Value.ToString();
						tempTable.Add(nameKey, nameValue);
					}
					tempTable = serializer.Exchange("ExecutedModeRanges", typeof(IStringSerializer), typeof(IStringSerializer), tempTable);
				}
				else
				{
                    Hashtable tempTable = new Hashtable();
					tempTable = serializer.Exchange("ExecutedModeRanges", typeof(IStringSerializer), typeof(IStringSerializer), tempTable);
                    NameManager.RepairNameRanges(tempTable, new List<IReportSheet>() { this });
                    foreach (DictionaryEntry dictionaryEntry in tempTable)
                    {
                        IStringSerializer nameValue = dictionaryEntry.Value as IStringSerializer;
                        executedModeRanges.Add( (dictionaryEntry.Key as IStringSerializer).Value, nameValue.Value);
                    }
				}
			}

            // Slicer items are stored by id and only when the slicer is enabled and the list is
            // not empty. Reading appends to slicerItemList instead of replacing it.
            if (serializer.WriteMode || serializer.IsStartElement("sheet_slicer_enabled"))
            {
                sheetSlicerEnabled = serializer.Exchange("sheet_slicer_enabled", sheetSlicerEnabled);
                if (sheetSlicerEnabled)
                {
                    if (serializer.WriteMode)
                    {
                        if (slicerItemList.Count > 0)
                        {
                            serializer.Start("slicer_item_list");
                            foreach (var item in slicerItemList)
                            {
                                serializer.Exchange("item", item.Id);
                            }
                            serializer.End("slicer_item_list");
                        }
                    }
                    else if (serializer.IsStartElement("slicer_item_list"))
                    {
                        serializer.Start("slicer_item_list");
                        while (serializer.IsStartElement())
                        {
                            string uniqueKey = null;
                            uniqueKey = serializer.Exchange("item", uniqueKey);
                            slicerItemList.Add(BrSystemTemplate.Instance.GetMetaDataItem(uniqueKey));
                        }
                        serializer.End("slicer_item_list");
                    }
                }
            }
			serializer.End("sheet");
		}

		#endregion


		/// <summary>
		/// Returns the data item of a display formula, or null for text that is not a formula, a
		/// bare "=", or a formula that does not parse. Every field fragment must share the same
		/// FieldName: fragments A and B on F1 return B's item, while A on F1 and B on F2 return
		/// null.
		/// </summary>
		public MetaDataItem GetDisplayItem(string displayItem, int rowIndex, int colIndex, IExcelRange cell)
		{
			if (!displayItem.StartsWith("="))
			{
				return null;
			}
			if (displayItem.Equals("="))
			{
				return null;
			}
			ArrayList excelItemList;
			FormulaFragment targetFragment;
			FormulaFragment viaSection;
			bool isFirstParse;
			try
			{
				ExcelParser excelParser = new ExcelParser(displayItem, this, rowIndex, colIndex);
				excelItemList = excelParser.Parse();
				// Get the item of the end item ,that will be used for two-way jump.
				if (excelItemList == null)
				{
					return null;
				}
			}
			catch (ReportException e)
			{
				// When a cell is given and its position differs from rowIndex and colIndex, the
				// parse error is dropped and null is returned.
				if (cell != null)
					if (cell.Row != rowIndex || cell.Column != colIndex)
						return null;
				// The error is reported at this display cell, keeping only its data item id.
				string itemId = e.Location.DataItemId;
				e.Location = new Location();
				e.Location.ColIndex = colIndex;
				e.Location.RowIndex = rowIndex;
				e.Location.Type = LocationType.DisplayItem;
				e.Location.DataItemId = itemId;
				e.Location.Sheet = this;
				ErrorManager.ReportError(e, false);
				//This is done to avoid the double execution of the FMDataSource constructor
				return null;
			}
			targetFragment = null;
			viaSection = null;
			isFirstParse = true;
			foreach (FormulaFragment fragment in excelItemList)
			{
				if (fragment.FieldName != null)
				{
					viaSection = fragment;
					if (isFirstParse)
					{
						//parse only the first relation factmap
						targetFragment = fragment;
						viaSection = fragment;
						isFirstParse = false;
					}
					else
					{
						//may be invalid
						//parese only if the rest of the columns are in the same relation
						if (targetFragment.FieldName == viaSection.FieldName)
						{
							targetFragment = viaSection;
						}
						else
						{
							return null;
						}
					}
				}
			}
			if (viaSection != null)
			{
				return viaSection.Item;
			}
			return null;
		}

        /// <summary>
        /// Walks from the report section group up through each parent group and adds one criteria
        /// item per repeater level to the link items of the report cell. The field is the
        /// repeater's own field when the fact map has it, else the fact map's virtual repeater when
        /// one exists, else the field anyway.
        /// </summary>
        private void AddZoomInDrillDownCriteriaItem(bool isRowSection, ReportSection reportSection, FactMap segmentItemFactMap, SectionDataSource dataSource, FormulaFragment segment, Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey cellKey)
        {
            ReportSectionGroup reportSectionGroup = reportSection as ReportSectionGroup;

            //Starting from the assigned section group all the ancestor section groups will be taken in order to create criteria items
            while (reportSectionGroup != null)
            {
                string[] criteriaArray = new string[2];
                DesignSectionRepeater designRepeater = (DesignSectionRepeater)reportSectionGroup.Definition;

                if (segmentItemFactMap.GetItem(designRepeater.FieldName) == null)
                {
                    if (designRepeater.VirtualRepeaters.Count > 0 && 
						designRepeater.VirtualRepeaters.ContainsKey(segmentItemFactMap.Id))
                    {
                        criteriaArray[0] = designRepeater.VirtualRepeaters[segmentItemFactMap.Id].Id;
                    }
                    else
                    {
                        criteriaArray[0] = designRepeater.FieldName;
                    }
                }
                else
                {
                    criteriaArray[0] = designRepeater.FieldName;
                }

                MetaDataItem metadataItem = BrSystemTemplate.Instance.GetMetaDataItem(criteriaArray[0]);

                // A structure item is filtered by the code key item of its dimension, using the
                // key value from the data source for this segment.
                if (metadataItem.IsStructureItem())
                {
                    string dimensionId = (metadataItem as DimensionItem).Parent.Id;

                    MetaDataItem dimensionKey = BrSystemTemplate.Instance.GetDimensionCodeKeyItem(dimensionId);

                    criteriaArray[0] = dimensionKey.Id;

                    IComparable value = null;
                    dataSource.GetKeyValues(segment, ref value, metadataItem, reportSectionGroup.Definition as DesignSectionRepeater);

					if(value!=null)
					{
						criteriaArray[1] = value.ToString();
					}
					else
					{
						// marker criteria value for null values
						criteriaArray[1] = "--XXX@@@XXX--";
					}

                    if (isRowSection)
                    {
                        mReportDesignLinkItems.AddCriteriaItem(cellKey, criteriaArray, dimensionKey.Type, true);
                    }
                    else
                    {
                        // For column sections, the type passed comes from the starting section's
                        // repeater, not from the dimension key.
                        mReportDesignLinkItems.AddCriteriaItem(cellKey, criteriaArray, ((DesignSectionRepeater)reportSection.Definition).Field.Type, true);
                    }

                }
                else
                {
                    // A plain repeater is filtered by the group's own key value and its field's
                    // type.
                    criteriaArray[1] = reportSectionGroup.Key.ToString();
                    mReportDesignLinkItems.AddCriteriaItem(cellKey, criteriaArray, ((DesignSectionRepeater)reportSectionGroup.Definition).Field.Type, false);
                }

                //will go up until no parents are there
                if (reportSectionGroup.Parent is ReportSectionGroup)
                {
                    reportSectionGroup = reportSectionGroup.Parent as ReportSectionGroup;
                    continue;
                }

                break;
            }            
        }

		/// <summary>
		/// Links a report cell back to its design cell, but only for a first segment that is a fact
		/// item with zoom-in or drill-down design. When AddReportItem returns true, criteria items
		/// are added from each axis that lies inside a section group.
		/// </summary>
		public void ProcessNonPivotDisplayItem(int row, int col, ReportSection rowSection, ReportSection colSection, SectionDataSource dataSource, DisplayItem item)
		{
			FormulaFragment segment = (FormulaFragment)item.Segments[0];
			if (segment.Item is FactItem)
			{
				FactMap segmentItemFactMap = (FactMap)segment.Item.Parent.Parent;
				Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey designItemCellKey = new Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey(item.RowIndex, item.ColIndex);
				bool zoomInItemExists = mZoomInDesignItems.ZoomInDesignExists(designItemCellKey);
				bool drillDownItemExists = mDrillDownDesignItems.DrillDownDesignExists(designItemCellKey);
				if (zoomInItemExists || drillDownItemExists)
				{
					Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey reportItemCellKey = new Weltador.Application.Br.Core.DesignModel.DesignElements.CellKey(row, col);
					if (mReportDesignLinkItems.AddReportItem(reportItemCellKey, designItemCellKey))
					{
                        if (rowSection is ReportSectionGroup)
                        {
                            AddZoomInDrillDownCriteriaItem(true, rowSection, segmentItemFactMap, dataSource, segment, reportItemCellKey);
                        }

                        if (colSection is ReportSectionGroup)
                        {
                            AddZoomInDrillDownCriteriaItem(false, colSection, segmentItemFactMap, dataSource, segment, reportItemCellKey);
                        }
					}
				}
			}
		}
   
	    #region Public Interface
		/// <summary>
		/// Builds a new sorted list on each call, holding only groups that have members. Changing
		/// the list does not change the sheet.
		/// </summary>
		public ArrayList WriteBackGroups
		{
			get
			{
				ArrayList arrayList = new ArrayList();
				IDictionaryEnumerator enumarator = mWriteBackGroups.GetEnumerator();
				while (enumarator.MoveNext())
				{
					WriteBackGroup wbGroup = enumarator.Value as WriteBackGroup;
					if (wbGroup.MemberCount > 0)
					{
						arrayList.Add(wbGroup);
					}
				}
				arrayList.Sort();
				return arrayList;
			}
		}
		public UrlItems UrlItems
		{
			get
			{
				return urlItems;
			}
		}
		public bool IsDynamicStructureUsed
		{
			get
			{
				return isDynamicStructureUsed;
			}
			set
			{
				isDynamicStructureUsed = value;
			}
		}
		/// <summary>
		/// This function creates the order of the Designs and pivots based on which the pivots in a
		/// report are refreshed in that chronological order
		/// </summary>
		public void CreatePivotDesignRowOrder()
		{
			// Pivots and design rows share one list and are sorted together, so ArrayList.Sort
			// must be able to compare each kind against the other through IComparable.
			ReportPivotDisplayOrder = new ArrayList(BrDesignTemplate.Instance.ReportBook.PivotCollection.Values);
			ArrayList tempList = new ArrayList();
			ReportPivotDisplayOrder.AddRange(tempList);
			List<IDesignRow> designCollectionList = mDesignSectionRows.DesignRows.ToList<IDesignRow>();
			ReportPivotDisplayOrder.AddRange(designCollectionList);
			ReportPivotDisplayOrder.Sort();
        }

		public IDesignSectionRoot DesignSectionRows
		{
			get
			{
				return mDesignSectionRows;
			}
		}
		public IDesignSectionRoot DesignSectionColumns
		{
			get
			{
				return mDesignSectionColumns;
			}
		}
		public List<CellKey> CellListValuesGenInServer
		{
			get
			{
				return mCellListValuesGenInServer;
			}
			set
			{
				mCellListValuesGenInServer = value;
			}
		}

		public Weltador.Application.Br.ExcelInterface.IExcelWorksheet ExcelDesignSheet 
		{ 
			get 
			{ 
				return mDesignSheet; 
			} 
			set
			{
				mDesignSheet = value;
			}
		}
		public Hashtable WriteBackItems
		{
			get
			{
				return mWriteBackItems;
			}
		}
		public object RepeatingValue
		{
			get
			{
				return this.repeatingValue;
			}
			set
			{
				repeatingValue = value;
			}
		}
		public string SheetName
		{
			get
			{
				try
				{
					return mSheetName; ;
				}
				catch (System.Runtime.InteropServices.COMException ex)
				{
					throw new ExcelException(ex);
				}
			}
			set
			{
				mSheetName = value;
			}
		}
		public Weltador.Application.Br.Core.DesignModel.Interfaces.ICriterias Criterias
		{
			get
			{
				return mCriterias;
			}
		}
		public ReportSectionRoot ReportSectionRows
		{
			get
			{
				return mReportSectionRows;
			}
		}
		public ReportSectionRoot ReportSectionColumns
		{
			get
			{
				return mReportSectionColumns;
			}
		}

		/// <summary>
		/// Each call replaces both roots with new empty ones built on the current design sections,
		/// dropping any earlier report layout.
		/// </summary>
		public void DefineReportSections()
		{
            mReportSectionColumns = new ReportSectionRoot(DesignSectionColumns as DesignSectionRoot);
            mReportSectionRows = new ReportSectionRoot(DesignSectionRows as DesignSectionRoot);
		}
		public string HiddenSheetName
		{
			get
			{
				try
				{
					return mHiddenSheetName;
				}
				catch (System.Runtime.InteropServices.COMException ex)
				{
					throw new ExcelException(ex);
				}
			}
			set
			{
				mHiddenSheetName = value;
			}
		}
		
		public ZoomInDesignItems ZoomInDesign
		{
			get
			{
				return mZoomInDesignItems;
			}
		}
		public DrillDownDesignItems DrillDownDesign
		{
			get
			{
				return mDrillDownDesignItems;
			}
		}
		public ReportDesignLinkItems ZoomInReportItems
		{
			get
			{
				return mReportDesignLinkItems;
			}
		}
		public Hashtable CellCriteria
		{
			get
			{
				return mCellCriterias;
			}
		}
		public bool IsUserHiddenSheet
		{
			get
			{
				return isUserHiddenSheet;
			}
			set
			{
				isUserHiddenSheet = value;
			}
		}
        public bool IsFixedSheet
        {
            get
            {
                return isFixedSheet;
            }
            set
            {
                isFixedSheet = value;
            }
        }
	    /// <summary>
	    /// Both the getter and the setter read IsFixedSheet at call time. Setting true while the
	    /// sheet is not fixed stores false, so IsFixedSheet must be set first.
	    /// </summary>
	    public bool IsFixedSheetRefreshPivots
	    {
		    get
		    {
			    if (!isFixedSheet)
			    {
				    return false;
			    }
			    return this.isFixedSheetRefreshPivots;
		    }
		    set
		    {
			    isFixedSheetRefreshPivots = isFixedSheet ? value : false;
		    }
	    }
		public bool IsOriginalSheet
		{
			get
			{
				return isOriginalSheet;
			}
			set
			{
				isOriginalSheet = value;
			}
		}
		public bool IsRepeatingSheet
		{
			get
			{
				return isRepeatingSheet;
			}
			set
			{
				isRepeatingSheet = value;
			}
		}
		public IReportSheet ParentSheet
		{
			get
			{
				return parentSheet;
			}
			set
			{
				// Stored as a ReportSheet, so any other IReportSheet implementation is kept as
				// null.
				parentSheet = value as ReportSheet;
			}
		}
		/// <summary>
		/// Returns a sheet-repeater key value naming this sheet only when the item's Id matches the
		/// repeating item; otherwise null.
		/// </summary>
		public KeyValue GetSheetRepKeyValue(MetaDataItem item)
		{
			KeyValue keyValue = null;
            if (repeatingItem != null && repeatingItem.Id == item.Id)
			{
				keyValue = new KeyValue(item);
				keyValue.Type = KeyValueType.SheetRepeater;
				keyValue.Sheet = this.SheetName;
			}
            return keyValue;
		}
		/// <summary>
		/// Reads the formula of one design cell and parses it with errors thrown. An array formula
		/// comes back as a 1-based object[,], and its [1,1] entry is used. Returns null when no
		/// design sheet is bound.
		/// </summary>
		public DisplayItem CreateDisplayItem(int row, int col)
		{
			if (ExcelDesignSheet == null)
				return null;
			object currentCell = ExcelDesignSheet.GetRange(FormulaUtil.ToCellName(col, row)).Formula;
			string displayItemFormula;
			if (currentCell is string)
			{
				displayItemFormula = (string)ExcelDesignSheet.GetRange(FormulaUtil.ToCellName(col, row)).Formula;
			}
			else
			{
				object[,] cellArray = (object[,])ExcelDesignSheet.GetRange(FormulaUtil.ToCellName(col, row)).Formula;
				displayItemFormula = cellArray[1, 1].ToString();
			}
			return CreateDisplayItem(displayItemFormula,row,col,true,true,typeof(DisplayItem));
		}

		/// <summary>
		/// Creates the display item.
		/// </summary>
		/// <param name="formula">The formula.</param>
		/// <param name="displayItemType">Type of the display item. It must be of type equals or sub class of <see cref="DisplayItem"/>. Currently used sub classes are PivotDisplayItem and WritebackDisplayItem.</param>
		/// <returns></returns>
		private DisplayItem CreateDisplayItem(string formula,int row,int col,bool visible, bool throwErrors, Type displayItemType)
		{
			
			// Non-formulas and a bare "=" give null before any parsing is done.
			if (!formula.StartsWith("="))
			{
				return null;
			}
			if (formula.Equals("="))
			{
				return null;
			}
			try
			{
				ExcelParser reader = new ExcelParser(formula, this,row,col);
				ArrayList items = reader.Parse();				
				if (items == null)
				{
					return null;
				}

				if (displayItemType == typeof(PivotDisplayItem))
				{
					return new PivotDisplayItem(items,visible);
				}
				else if (displayItemType == typeof(WritebackDisplayItem))
				{
					return new WritebackDisplayItem(items,visible);
				}
				else
				{
					return new DisplayItem(items,visible);
				}
			}
			catch (ReportException e)
			{
				// With throwErrors off, the error is moved to this cell and reported, keeping its
				// data item id, and null is returned.
				if (throwErrors)
				{
					throw e;
				}
				string itemId = e.Location.DataItemId;
				e.Location = new Location();
				e.Location.ColIndex = col;
				e.Location.RowIndex = row;
				e.Location.Type = LocationType.DisplayItem;
				e.Location.Sheet = this;
				e.Location.DataItemId = itemId;
				ErrorManager.ReportError(e, false);
				//This is done to avoid the double execution of the FMDataSource constructor
				return null;
			}
		}

		/// <summary>
		/// Any type other than DesignColumns reads the row sections.
		/// </summary>
		public ArrayList GetReportSections(DesignSection designSection, DesignType type)
		{
			if (type == DesignType.DesignColumns)
			{
				return mReportSectionColumns.GetChildrenOf(designSection);
			}
			return mReportSectionRows.GetChildrenOf(designSection);
		}

		/// <summary>
		/// Returns the live list for this section pair, creating empty tables on first use.
		/// ScanForDisplayItems clears and refills this same list.
		/// </summary>
		public List<DisplayItem> GetDisplayItems(DesignSection rowSection, DesignSection colSection)
		{
			Hashtable colTable = (Hashtable)mDisplayItems[rowSection];
			if (colTable == null)
			{
				colTable = new Hashtable();
				mDisplayItems.Add(rowSection, colTable);
			}
			List<DisplayItem> displayItems = (List<DisplayItem>)colTable[colSection];
			if (displayItems == null)
			{
				displayItems = new List<DisplayItem>();
				colTable.Add(colSection, displayItems);
			}
			return displayItems;
		}

		/// <summary>
		/// With create set, a missing item is made and stored. Otherwise a missing item yields
		/// null.
		/// </summary>
		public IWriteBackItem GetWriteBackItem(int rowIndex, int colIndex, bool create)
		{
			CellKey key = new CellKey(rowIndex, colIndex);
			WriteBackItem item = (WriteBackItem)mWriteBackItems[key];
			if (item == null && create)
			{
				item = new WriteBackItem(this, rowIndex, colIndex);
				if (!mWriteBackItems.ContainsKey(key))
				{
					mWriteBackItems.Add(key, item);
				}
			}
			return item;
		}

		/// <summary>
		/// Keys are gathered first because a Hashtable cannot be changed while its keys are
		/// enumerated.
		/// </summary>
		private void DeleteEmptyWriteBack()
		{
			ArrayList keysToRemove = new ArrayList();
			foreach (CellKey key in mWriteBackItems.Keys)
			{
				if (((WriteBackItem)mWriteBackItems[key]).IsEmpty)
				{
					keysToRemove.Add(key);
				}
			}
			foreach (CellKey key in keysToRemove)
			{
				mWriteBackItems.Remove(key);
			}
			keysToRemove.Clear();
			foreach (WriteBackGroupKey key in mWriteBackGroups.Keys)
			{
				if (((WriteBackGroup)mWriteBackGroups[key]).MemberCount == 0)
				{
					keysToRemove.Add(key);
				}
			}
			foreach (WriteBackGroupKey key in keysToRemove)
			{
				mWriteBackGroups.Remove(key);
			}
		}

		/// <summary>
		/// Order matters: items, then groups, finish loading against this sheet, group keys are
		/// rebuilt from the loaded state, and then each non-empty item is validated, set again
		/// without a fixed group, and refreshed.
		/// </summary>
		private void LoadDoneWriteBackGroups()
		{
			foreach (object o in mWriteBackItems.Values)
			{
				((WriteBackItem)o).LoadDone(this);
			}
			foreach (object o in mWriteBackGroups.Values)
			{
				((WriteBackGroup)o).LoadDone(this);
			}
			ReCreateWriteBackGroupKeys();
			foreach (WriteBackItem item in mWriteBackItems.Values)
			{
				item.Validate();
				if (!item.IsEmpty)
				{
					item.Set(item.FactItem, item.FactMap, false, null);
					item.Refresh();
				}
			}
		}

		/// <summary>
		/// Rebuilds every group key from the group's current state, working from a clone of the old
		/// table. During a report run the execution key form is used, and a group whose new key
		/// already exists moves its members into that group. Otherwise the design key form is used:
		/// colliding members are set again and added to the existing group, empty groups are left
		/// out, and a member whose Set returns true is removed from OtherWritebackFields, dropping
		/// the group once it is empty.
		/// </summary>
		private void ReCreateWriteBackGroupKeys()
		{
			if (BrStateUtil.ReportInProgress)
			{
				Hashtable oldGroups = (Hashtable)mWriteBackGroups.Clone();
				mWriteBackGroups.Clear();
				foreach (WriteBackGroupKey oldKey in oldGroups.Keys)
				{
					WriteBackGroup group = (WriteBackGroup)oldGroups[oldKey];
					WriteBackGroupKey newKey = new WriteBackGroupKey(group);
					if (mWriteBackGroups.Contains(newKey))
					{
						WriteBackGroup existingGroup = (WriteBackGroup)mWriteBackGroups[newKey];
						foreach (object member in new ArrayList(group.Members))
						{
							((WriteBackItem)member).ChangeWritebackGroup(existingGroup);
						}
						continue;
					}
					mWriteBackGroups.Add(newKey, group);
				}
			}
			else
			{
				Hashtable oldGroups = (Hashtable)mWriteBackGroups.Clone();
				mWriteBackGroups.Clear();
				foreach (WriteBackGroupKey oldKey in oldGroups.Keys)
				{
					WriteBackGroup group = (WriteBackGroup)oldGroups[oldKey];
					WriteBackGroupKey newKey = new WriteBackGroupKey(group, true);
					if (mWriteBackGroups.Contains(newKey))
					{
						WriteBackGroup existingGroup = (WriteBackGroup)mWriteBackGroups[newKey];
						foreach (WriteBackItem member in new ArrayList(group.Members))
						{
							member.Set((FactItem)BrSystemTemplate.Instance.GetMetaDataItem(group.FactItemId), group.FactMap, true, null);
							existingGroup.Add(member);
						}
						continue;
					}
					if (group.MemberCount > 0)
					{
						mWriteBackGroups.Add(newKey, group);
					}
					foreach (WriteBackItem member in new ArrayList(group.Members))
					{
						if (member.Set((FactItem)BrSystemTemplate.Instance.GetMetaDataItem(member.FactItem.Id), group.FactMap, true, null))
						{
							group.OtherWritebackFields.Remove(member.ItemId);
							if (group.MemberCount == 0)
							{
								mWriteBackGroups.Remove(newKey);
							}
						}
					}
				}
			}
		}

		private void LoadDoneWriteBackItems()
		{
			foreach (CellKey key in mWriteBackItems.Keys)
			{
				((WriteBackItem)mWriteBackItems[key]).SetLocation(this, key.RowIndex, key.ColIndex);
			}
		}

		/// <summary>
		/// Linear search by group Id; returns null when no group has that Id.
		/// </summary>
		public WriteBackGroup FindWriteBackGroup(int id)
		{
			foreach (WriteBackGroup group in mWriteBackGroups.Values)
			{
				if (group.Id == id)
				{
					return group;
				}
			}
			return null;
		}

		/// <summary>
		/// During a report run, a cell in a section pair whose design rows are both -1 gets a key
		/// for its own position. Any other cell gets a key shared by the whole section pair, so two
		/// cells in one design row share a group. A repeating-sheet group adds its key values to
		/// the key. Outside a report run, the key is always position-specific. With create set, a
		/// missing group is made and stored.
		/// </summary>
		public WriteBackGroup GetWriteBackGroup(int rowIndex, int colIndex, FactMap factMap, bool create, WriteBackGroup repeatingSheetGroup)
		{
			DesignSection colSection = (DesignSectionColumns as DesignSectionRoot).FindDesignSection(colIndex) as DesignSection;
			DesignSection rowSection = (DesignSectionRows as DesignSectionRoot).FindDesignSection(rowIndex) as DesignSection;
			WriteBackGroup group;
			WriteBackGroupKey key;
			if (BrStateUtil.ReportInProgress)
			{
				if (rowSection.DesignRowNo == -1 && colSection.DesignRowNo == -1)
				{
					key = new WriteBackGroupKey(rowSection, colSection, factMap.Id, rowIndex, colIndex);
				}
				else
				{
					key = new WriteBackGroupKey(rowSection, colSection, factMap.Id);
				}
				if (repeatingSheetGroup != null)
				{
					key.SetKeyValueList(repeatingSheetGroup);
				}
			}
			else
			{
				key = new WriteBackGroupKey(rowSection, colSection, factMap.Id, rowIndex, colIndex);
			}
			group = (WriteBackGroup)mWriteBackGroups[key];
			if (group != null)
			{
				return group;
			}
			if (create)
			{
				group = new WriteBackGroup(this, rowSection, colSection, factMap.Id);
				mWriteBackGroups.Add(key, group);
				return group;
			}
			return null;
		}

		/// <summary>
		/// Removal must build the same key form as GetWriteBackGroup, chosen by
		/// BrStateUtil.ReportInProgress, or the group stays in the table.
		/// </summary>
		public void Remove(WriteBackGroup group)
		{
			if (BrStateUtil.ReportInProgress)
			{
				mWriteBackGroups.Remove(new WriteBackGroupKey(group));
				return;
			}
			mWriteBackGroups.Remove(new WriteBackGroupKey(group, true));
		}

		/// <summary>
		/// Creates and stores an empty criteria on first access, so reading a cell's criteria also
		/// adds a key for it.
		/// </summary>
		public ICriterias GetCellCriterias(int rowIndex, int colIndex)
		{
			CellKey key = new CellKey(rowIndex, colIndex);
			Criterias criterias = (Criterias)mCellCriterias[key];
			if (criterias == null)
			{
				criterias = new Criterias();
				mCellCriterias.Add(key, criterias);
			}
			return criterias;
		}

        public bool SheetSlicerEnabled
        {
            get
            {
                return sheetSlicerEnabled;
            }
            set
            {
                sheetSlicerEnabled = value;
            }
        }

        public string ParentSheetName
        {
            get
            {
                return parentSheetName;
            }
            set
            {
                // Only Exchange sets the parent sheet name; assigning it throws.
                throw new NotSupportedException();
            }
        }

        public Dictionary<string, string> DesignModeRanges
        {
            get
            {
                return designModeRanges;
            }
            set
            {
                // The range tables can be changed through the returned dictionaries but cannot be
                // replaced; assigning them throws.
                throw new NotSupportedException();
            }
        }

        public Dictionary<string, string> ExecutedModeRanges
        {
            get
            {
                return executedModeRanges;
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        public MetaDataItem RepeatingItem
        {
            get
            {
                return repeatingItem;
            }
            set
            {
                repeatingItem = value;
            }
        }
        public string SheetSorting
        {
            get
            {
                return sheetSorting;
            }
            set
            {
                sheetSorting = value;
            }
        }
		#endregion
    }
}
