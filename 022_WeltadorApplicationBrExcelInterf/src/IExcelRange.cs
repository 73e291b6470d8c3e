/*
 * Range contract covering position, values and formulas, formatting, merging, grouping, clipboard
 * copy and paste, comments, styles, and writing expanded report output. The range is enumerable.
 * Many members (Rows, Columns, Cells, EntireRow, EntireColumn, MergeArea) return another
 * IExcelRange, so calls chain, for example range.EntireRow.Delete(). Find takes formula text, and
 * FindNext takes a cell to continue the search from.
 */
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Util.Common;

namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel range interface
   /// </summary>
	public interface IExcelRange : IEnumerable, IExcelBase
   {
      void RemoveInvalidWeltadorFunction();

		int Row { get; }

		int Column { get; }

		object Left { get; }

		string NumberFormat { get; set; }

		object Value2 { get; set; }

		object Formula { get; set; }

		object Top { get; }

		IExcelAreas Areas { get; }

		IExcelRange Rows { get; }

		object RowHeight { get; set; }

		IExcelRange Columns { get; }

		void UnMerge();

		void ClearFormats();

      void ClearOutline();
      void Merge();
      void AutoFit();
      
      IExcelRange Cells { get; }

		IExcelRange EntireRow { get; }

		IExcelWorksheet Worksheet { get; }

		string AddressLocal { get; }

		string Address { get; }

		string AddressNameRange { get; }

      int GetColumnCount();
      
      int GetRowCount();
      
      /// <summary>
      /// Takes explicit row and column numbers plus the reference style to write the address in.
      /// </summary>
      string GetAddress( int row, int column, XlReferenceStyle referenceStyle );
      
      bool IsPivotCell();

		object Parent { get; }

		string Name { get; }

		IExcelPivotTable PivotTable { get; }

		IExcelRange FindNext( IExcelRange nextCell );

		IExcelRange Find( string formula );

		/// <summary>
		/// Use this form to say which way surrounding cells shift; the parameterless Delete below
		/// takes no direction.
		/// </summary>
		void Delete( XlDeleteShiftDirection direction );

		int Count { get; }

		IExcelRange EntireColumn { get; }

		void Delete();

		IExcelInterior Interior { get;}

		IExcelBorders Borders { get; }

		object GetItem( int row );

		void Clear();

		object Insert( XlInsertShiftDirection direction );

		/// <summary>
		/// autoGenStructRepeaters defaults to false, so Copy(range) is the same call as Copy(range,
		/// false).
		/// </summary>
		void Copy( IExcelRange range, bool autoGenStructRepeaters = false );
      
      bool MergeCells { get; }
      
      IExcelRange MergeArea { get; }
      
      IExcelPivotTable Table( object rowInput, object colInput );
      
      void Ungroup();
      
      void Copy();
      
      void PasteFormats();
      
      void ClearContents();
      
      IExcelComment AddComment( string comment );
      
      IExcelComment Comment { get; }
      
      void PasteComments();
      
      /// <summary>
      /// Returns an int position rather than a range, as GetFirstNonEmptyCell does.
      /// </summary>
      int GetLastNonEmptyCell();
      
      void SetStyle( string styleName );

      void SetStyleAndIndentation(string styleName, int indentation);

      void SetMissingStyleAndIndentation(string styleName, int indentation);

      void InsertIndent( int indent );
		#region child element set

		void SetOutlineLevel(int i);

		void Group();

		int GetFirstNonEmptyCell();

		/// <summary>
		/// The three output members take a virtual sheet, an expansion map and a caller-owned
		/// output list. The row and column maps are arrays of CellRef lists. The cell form takes a
		/// jagged two-level map, bounded by mapRows and mapCols, of the same type as
		/// IVirtualExcelSheet.StyleExpMap.
		/// </summary>
		void AddColRangeToOutput( IVirtualExcelSheet vsheet, List <CellRef>[] colExpMap,
											List <CellRef> outputCellList );

		void AddRowRangeToOutput( IVirtualExcelSheet vsheet, List <CellRef>[] rowExpMap,
                                List <CellRef> outputCellList );

		void AddCellRangeToOutput( IVirtualExcelSheet vsheet, int mapRows, int mapCols, List <CellRef> [][]styleExpMap,
											List <CellRef> outputCellList );

		void Select();
		#endregion
   }
}
