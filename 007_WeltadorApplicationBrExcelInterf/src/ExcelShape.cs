/*
 * Wraps one drawing anchor of a worksheet so callers can read and shift a shape's cell position
 * through the IExcelShape interface. Cell positions come from the anchor's from and to markers,
 * which hold zero-based column and row indices as text. The getters add one to turn them into
 * one-based ExcelRange cells, and the move methods parse the text, add to it and write it back.
 * The Adjust methods use a map from each design row or column to the report cells it produced, and
 * shift the shape by the extra cells that come before it. Size, position, name and id are left to
 * subclasses, which read the concrete drawing element.
 */
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using r = DocumentFormat.OpenXml.Drawing.Spreadsheet;
using d = DocumentFormat.OpenXml.Drawing;
using System;
using Weltador.Application.Br.ExcelInterface.Ooxml.Range;


namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    /// <summary>
    /// ExcelShapes picks the subclass for each anchor by the drawing element it finds in it, and
    /// passes that anchor in here.
    /// </summary>
    public abstract class ExcelShape : IExcelShape
    {
        /// <summary>
        /// English Metric Units per point: dividing an EMU length by this gives points, so 127000
        /// EMU is 10 points, and multiplying goes back.
        /// </summary>
        protected const float EMU_POINTS = 12700f;
        /// <summary>
        /// Every position method below reads and rewrites this anchor's markers in place, and
        /// ContextObject hands the same element out.
        /// </summary>
        protected r.TwoCellAnchor openXmlObject;
        protected Worksheet worksheet;

        protected ExcelShape(r.TwoCellAnchor openXmlObject, Worksheet worksheet)
        {
            this.openXmlObject = openXmlObject;
            this.worksheet = worksheet;
        }
        #region IExcelShape Members

        /// <summary>
        /// Nothing in this class assigns this getter-only property, so it reads 0 unless a subclass
        /// overrides it; TypeAsString likewise reads null.
        /// </summary>
        public virtual int ID
        {
            get;
        }

        /// <summary>
        /// These auto-properties only hold a value in memory and write nothing to the anchor, so
        /// subclasses override them to reach the drawing XML.
        /// </summary>
        public virtual float Width
        {
            get;
            set;
        }

        public virtual float Height
        {
            get;
            set;
        }

        public virtual float Left
        {
            get;
            set;
        }

        public virtual float Top
        {
            get;
            set;
        }

        public IExcelRange TopLeftCell
        {
            get
            {
                // Marker column 0 becomes column 1 (A) and marker row 4 becomes row 5; Int32.Parse
                // throws FormatException if the marker text is not a whole number.
                int col = Int32.Parse(openXmlObject.FromMarker.ColumnId.Text) + 1;
                int row = Int32.Parse(openXmlObject.FromMarker.RowId.Text) + 1;

                // The result is a single-cell range on the shape's own worksheet, so Row and
                // Column give the cell holding the upper-left corner.
                return new ExcelRange(new ExcelRangeOoxmlHolder() { Worksheet = this.worksheet, RowStart = row, RowEnd = row, ColStart = col, ColEnd = col, RangeType = RangeType.Cells });
            }
        }

        public IExcelRange BottomRightCell
        {
            get
            {
                // The to marker names the cell that holds the lower-right corner, converted to
                // one-based in the same way as TopLeftCell.
                int col = Int32.Parse(openXmlObject.ToMarker.ColumnId.Text) + 1;
                int row = Int32.Parse(openXmlObject.ToMarker.RowId.Text) + 1;

                return new ExcelRange(new ExcelRangeOoxmlHolder() { Worksheet = this.worksheet, RowStart = row, RowEnd = row, ColStart = col, ColEnd = col, RangeType = RangeType.Cells });
            }
        }

        public Weltador.Application.Br.ExcelInterface.Enumerations.MsoShapeType Type
        {
            get
            {
                // Every read throws, so callers must not rely on this property for OOXML shapes.
                throw new NotSupportedException();
            }
        }

        public virtual string Name
        {
            get;
            set;
        }

        public IExcelTextFrame ExcelTextFrame
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public object ContextObject
        {
            get { return this.openXmlObject; }
        }

        public virtual string TypeAsString
        {
            get;
        }

        /// <summary>
        /// In this base class deleting does nothing; ExcelShapeShape overrides it to remove its
        /// anchor.
        /// </summary>
        public virtual void Delete() {}
        #endregion

        #region IExcelBase Members

        public bool IsComObject()
        {
            return false;
        }

        public int ReleaseComObject()
        {
            // Returns 1, as the other OOXML wrappers do, because nothing here is a COM object.
            return +1;
        }

        #endregion

        #region ExcelShape Members

        /// <summary>
        /// Both markers move by the same amount, so the shape keeps its row span; a marker pair at
        /// rows 2 and 5 moved by 3 becomes 5 and 8, and a negative count moves the shape up.
        /// </summary>
        public void MoveDown(int rowCount)
        {
            this.openXmlObject.FromMarker.RowId.Text =
                (Int32.Parse(this.openXmlObject.FromMarker.RowId.Text) + rowCount).ToString();

            this.openXmlObject.ToMarker.RowId.Text =
                (Int32.Parse(this.openXmlObject.ToMarker.RowId.Text) + rowCount).ToString();
        }

        /// <summary>
        /// Column counterpart of MoveDown: both markers shift together, so the column span stays
        /// the same.
        /// </summary>
        public void MoveRight(int colCount)
        {
            this.openXmlObject.FromMarker.ColumnId.Text =
                (Int32.Parse(this.openXmlObject.FromMarker.ColumnId.Text) + colCount).ToString();

            this.openXmlObject.ToMarker.ColumnId.Text =
                (Int32.Parse(this.openXmlObject.ToMarker.ColumnId.Text) + colCount).ToString();
        }

        /// <summary>
        /// rowExpMap is indexed by design row minus one, and each list holds the report cells that
        /// the design row expanded into.
        /// </summary>
        public void AdjstShapeTop(IExcelWorksheet excelReportSheet, System.Collections.Generic.List<Weltador.Application.Br.Util.Common.CellRef>[] rowExpMap, IVirtualExcelSheet vSheet)
        {
            var topLeftRow = this.TopLeftCell.Row;
            int row;
            // if this cell is not there on the design, means it is added on design time and expanded.
            if (rowExpMap.Length < topLeftRow)
            {
                // The report-expansion helper comes from the execution context and gives the
                // report row the shape's cell ended up in; the shape moves by the difference from
                // its design row.
                row = ((IReportExpandUtil)Weltador.Application.Br.Core.BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).GetExpandedRange(this.TopLeftCell, vSheet, excelReportSheet).Row;
                this.MoveDown(row - topLeftRow);
            }
            else
            {
                // Counts the report rows made by the design rows before the shape's own row;
                // with rows expanding to 1 and 3 cells and topLeftRow 3 the count is 4 and the
                // shape moves down 2.
                int count = 0;
                for (int i = 0; i < topLeftRow - 1; i++)
                {
                    var list = rowExpMap[i];
                    count = count + list.Count;
                }

                // Subtracting topLeftRow - 1 leaves only the extra rows, so a map with one cell
                // per row moves nothing, and a row whose list is empty counts 0 and moves the
                // shape up by one.
                this.MoveDown(count - (topLeftRow - 1));
            }
        }

        /// <summary>
        /// Column counterpart of AdjstShapeTop: colExpMap is indexed by design column minus one.
        /// </summary>
        public void AdjustShapeLeft(IExcelWorksheet excelReportSheet, System.Collections.Generic.List<Weltador.Application.Br.Util.Common.CellRef>[] colExpMap, IVirtualExcelSheet vSheet)
        {
            var topLeftCol = this.TopLeftCell.Column;
            int col;
            // if this cell is not there on the design, means it is added on design time and expanded.
            if (colExpMap.Length < topLeftCol)
            {
                // As in the row version, a column outside the map is placed through the
                // report-expansion helper, and the shape moves by the difference.
                col = ((IReportExpandUtil)Weltador.Application.Br.Core.BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).GetExpandedRange(this.TopLeftCell, vSheet, excelReportSheet).Column;
                this.MoveRight(col - topLeftCol);
            }
            else
            {
                // Only columns before the shape's own column are counted, as in the row version;
                // with columns 1 and 2 expanding to 2 and 3 cells and topLeftCol 3 the count is 5
                // and the shape moves right 3.
                int count = 0;
                for (int i = 0; i < topLeftCol - 1; i++)
                {
                    var list = colExpMap[i];
                    count = count + list.Count;
                }

                this.MoveRight(count - (topLeftCol - 1));
            }
        }

        /// <summary>
        /// Only a shape whose lower edge lies past the design's rows is stretched, and only when
        /// the report ends further down than that edge.
        /// </summary>
        public void IncreaseShapeHight(IVirtualExcelSheet vSheet)
        {
            var bottomRow = this.BottomRightCell.Row;

            int newRowCount = vSheet.ReportRowCount;
            int oldRowCount = vSheet.DesignRowCount;

            if (bottomRow > oldRowCount && newRowCount > bottomRow)
            {
                // The one-based report count is written into the zero-based marker: with 10 design
                // rows, 25 report rows and a bottom row of 12, the text becomes 25 and
                // BottomRightCell then reads row 26.
                this.openXmlObject.ToMarker.RowId.Text = newRowCount.ToString();
            }
        }

        /// <summary>
        /// Column counterpart of IncreaseShapeHight: the to-marker column is set to the report
        /// column count under the same two conditions.
        /// </summary>
        public void IncreaseShapeWidth(IVirtualExcelSheet vSheet)
        {
            var bottomCol = this.BottomRightCell.Column;

            int newColCount = vSheet.ReportColCount;
            int oldColCount = vSheet.DesignColCount;

            if (bottomCol > oldColCount && newColCount > bottomCol)
            {
                this.openXmlObject.ToMarker.ColumnId.Text = newColCount.ToString();
            }
        }
        #endregion

    }
}
