#region Using Directives

using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.ExcelInterface;

#endregion

namespace Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements
{
	/// <summary>
	/// A report sheet with its design model: design row and column sections, criteria, writeback
	/// items and generated copies.
	/// </summary>
	public interface IReportSheet : IReportSerializeable
	{
		Dictionary<Enumerations.HighlightMode, bool> ButtonStates { get; set; }
        /// <summary>
        /// Set for a sheet that is repeated; ParentSheetName and ParentSheet then lead back to the
        /// sheet it was made from.
        /// </summary>
        bool IsRepeatingSheet { get; set; }

		IExcelWorksheet ExcelDesignSheet { get; set; }
        bool IsOriginalSheet { get; set; }

        string ParentSheetName { get; set; }

		/// <summary>
		/// The design mode ranges and executed mode ranges are kept apart, so switching modes does
		/// not lose either set.
		/// </summary>
		Dictionary<string, string> DesignModeRanges { get; set; }

		Dictionary<string, string> ExecutedModeRanges { get; set; }

        void DefineReportSections();

        string SheetName { get; set; }

        /// <summary>
        /// The name of the Report sheet that this sheet must be hidden when generated.
        /// The user hidden sheets are named this way - useful to store one- 1 row 1 column
        /// transposing datasets.
        /// Example - look up I or M Country names to be used as column headers in Printsheet repeaters.
        /// </summary>
        string HiddenSheetName { get; set; }

        void Exchange(IReportSerializer ser);

		/// <summary>
		/// Whether this is a parameterized sheet
		/// </summary>
		bool IsFixedSheet { get; set; }

		/// <summary>
		/// Virtual interface
		/// </summary>
		IVirtualExcelSheet VirtualExcelSheet { get; set; }

		/// <summary>
		/// Number of times, this sheet to be generated, when it is a parameterized sheet. Else 0 or -1
		/// </summary>
		int GeneratedSheetsCount { get; set; }

		/// <summary>
		/// Copies made from this sheet when it is parameterized. GeneratedSheetsCount gives how
		/// many are wanted.
		/// </summary>
		List<IReportSheet> GeneratedSheetList { get; set; }

		IReportSheet ParentSheet { get; set; }

		void Rename();

		void CreatePivotDesignRowOrder();

        void Validate();

	    /// <summary>
	    /// Sets the sheet size in rows and columns.
	    /// </summary>
	    void SetSize(int rowCount, int colCount);

		void CacheExcelDataTable(VirtualSheet virtualSheet);

		bool DisabledForExecution { get; set; }

		/// <summary>
		/// When returnAfterFirstOccurence is true the scan stops at the first match. throwErrors
		/// decides between throwing and carrying on.
		/// </summary>
		void ScanForDisplayItems(
			VirtualSheet virtualSheet,
			bool search,
			string itemId,
			bool returnAfterFirstOccurence,
			bool throwErrors);

		/// <summary>
		/// Slicers selected values at the design time (Value to indicate that it is selected)
		/// </summary>
		Dictionary<MetaDataItem, List<object>> SheetSlicerSelectedValues { get; set; }

        bool IsUserHiddenSheet { get; set; }

        ICriterias Criterias { get; }

        Hashtable NonBaDesignPivotHelperCollection { get; }

        /// <summary>
        /// Keyed by the writeback cell reference
        /// </summary>
        Hashtable WriteBackItems { get; }

        bool SheetSlicerEnabled { get; set; }

        bool IsDynamicStructureUsed { get; set; }

        IDesignSectionRoot DesignSectionRows { get; }

        IDesignSectionRoot DesignSectionColumns { get; }

        List<string> ListDisplayItems(Hashtable locationType);

        /// <summary>
        /// The cell methods take a row and column index. GetWriteBackItem only creates an item when
        /// create is true.
        /// </summary>
        ICombinedCriteria GetCombinedCriterias(int rowIndex, int colIndex);

        void DeleteCriteria(int rowIndex, int colIndex);

        void DeleteWriteBackItem(int rowIndex, int colIndex);

        ICriterias GetCellCriterias(int rowIndex, int colIndex);

        IWriteBackItem GetWriteBackItem(int rowIndex, int colIndex, bool create);

        MetaDataItem GetDisplayItem(string displayItem, int rowIndex, int colIndex, IExcelRange cell);

        ZoomInDesignItems ZoomInDesign { get; }

        DrillDownDesignItems DrillDownDesign { get; }

        Hashtable CellCriteria { get; }

        /// <summary>
        /// IWriteBackGroup
        /// </summary>
        ArrayList WriteBackGroups { get; }

        void SearchForItemInCriteria(string itemId);

        /// <summary>
        /// Inserts or deletes lines starting at lineNo. lineType says whether they are rows or
        /// columns; the last flag is for automatic inserts on dynamic structure sheets.
        /// </summary>
        void InsertDeleteExcelLines(int lineNo, int noofLines,
                                                DesignType lineType,  bool autoInsertForDynamicStructures = false);

        MetaDataItem RepeatingItem { get; set; }

        object RepeatingValue { get; set; }

        /// <summary>
        /// This list is used only in Design mode. 
        /// In standard report mode, this list will be used where we mark the writeable cells.
        /// </summary>
        List<IWritebackTransactionCellKey> WritebackTransactionCellKeys { get; }

        void ScanForNonBaDesignPivots();

        string SheetToHide { get; set; }

        void CopyDesignCell(CellKey fromCell, CellKey toCell, IReportSheet sourceReportsheet);

        bool IsAnyDesignItemExist();

        /// <summary>
        /// Copies design content from another sheet. sheetRepeaters defaults to false, so a plain
        /// copy skips the sheet repeater handling.
        /// </summary>
        void CopyFrom(IReportSheet source, bool createDisplayItems, bool sheetRepeaters = false);

        void PasteDesignRow(IDesignRow copiedDesignRow, int newLineNo);

        ReportDesignLinkItems ZoomInReportItems { get; }

        /// <summary>
        /// Finds the section group for an Excel row or column, as chosen by type.
        /// </summary>
        IReportSectionGroup GetReportSectionPerExcelRow(int rowNo, DesignType type);

        void ClearReportSheet();

        /// <summary>
        /// The sheet size after execution, kept apart from the design size.
        /// </summary>
        int MaxColsAfterExecution { get; set; }

        int MaxRowsAfterExecution { get; set; }

        Dictionary<MetaDataItem, List<object>> SheetSlicerValues { get; set; }

        List<int> DefaultValueRowsList { get; set; }

        List<int> DataValueRowsList { get; set; }

        bool IsFixedSheetRefreshPivots { get; set; }

        void ScanForCharts(IExcelChart excelChart);

        /// <summary>
        /// Adds to usedFactMaps. dimenstionList is passed by ref, so the caller's list can be
        /// replaced.
        /// </summary>
        void AddUsedFactMaps(Hashtable usedFactMaps, ref ArrayList dimenstionList);

        /// <summary>
        /// The second flag in these colour methods restores the default colours.
        /// </summary>
        void SetFixedSheetColors(bool isFixedSheet, bool setToDefault);

        void SetDisabledSheetColors(bool isDisabledSheet, bool setToDefault);

        string SheetSorting { get; set; }

        /// <summary>
        /// In server mode, if the sheet name has been customized by changing the prefix, it returns data accordingly.
        /// </summary>
        bool IsCustomSheetName { get; set; }

        string SheetNamePrefix { get; set; }

        List<MetaDataItem> SlicerItemList { get; set; }

        void ValidateWriteBack();

        List<CellKey> CellListValuesGenInServer { get; set; }

        void SynchronizeZoomInDrillDownItems();
    }
}
