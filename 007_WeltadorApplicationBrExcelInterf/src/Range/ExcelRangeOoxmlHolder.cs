/*
 * Holds one worksheet range as start and end rows and columns, a single row and column, an
 * optional address string, and the Open XML worksheet it belongs to, along with range type, search
 * text, copy mode and count scope settings. Constructors fill the coordinates from numbers,
 * address strings or IExcelRange objects. String addresses are handed to
 * ExcelRangeUtilOoxml.AssignRowColumnNumbers together with this holder. The start setters and the
 * Row and Column setters also adjust the end bounds, so the order of assignments matters.
 */
using System;

namespace Weltador.Application.Br.ExcelInterface.Ooxml.Range
{
    public class ExcelRangeOoxmlHolder
    {
        private string cellAddress;
        private int rowStart = 0;
        private int colStart = 0;
        private int rowEnd = 0;
        private int colEnd = 0;
        private int row = 0;
        private int column = 0;
        private DocumentFormat.OpenXml.Spreadsheet.Worksheet worksheet = null;
        private CountScope countScope;
        public ExcelRangeOoxmlHolder()
        {
        }
        /// <summary>
        /// Describes a single cell: both bounds get r1 and c1, so r1 = 4, c1 = 2 gives the range
        /// 4..4 by 2..2, while the row and column fields stay 0.
        /// </summary>
        public ExcelRangeOoxmlHolder(int r1, int c1, DocumentFormat.OpenXml.Spreadsheet.Worksheet worksheet)
        {
            this.rowStart = r1;
            this.colStart = c1;
            this.colEnd = c1;
            this.rowEnd = r1;
            this.worksheet = worksheet;
            this.countScope = CountScope.Range;
        }
        public ExcelRangeOoxmlHolder(string cellAddress, DocumentFormat.OpenXml.Spreadsheet.Worksheet worksheet)
        {
            this.cellAddress = cellAddress;
            this.worksheet = worksheet;
            // The helper receives this holder only after cellAddress and worksheet are assigned,
            // so both are in place when it runs.
            ExcelRangeUtilOoxml.AssignRowColumnNumbers(this);
            this.countScope = CountScope.Range;
        }
        /// <summary>
        /// The checks are separate ifs, not else-ifs. Two strings "A1" and "B2" give the address
        /// "A1:B2". A string with null or Type.Missing as cell2 uses that string alone. Any other
        /// pairing with a string cell1 sets only countScope.
        /// </summary>
        public ExcelRangeOoxmlHolder(object cell1, object cell2, DocumentFormat.OpenXml.Spreadsheet.Worksheet worksheet)
        {
            if (cell1 is string && cell2 is string)
            {
                this.cellAddress = cell1 + ":" + cell2;
                this.worksheet = worksheet;
                ExcelRangeUtilOoxml.AssignRowColumnNumbers(this);
            }
            if (cell1 is string)
            {
                if (cell2 == null || cell2 == Type.Missing)
                {
                    this.cellAddress = cell1 as string;
                    this.worksheet = worksheet;
                    ExcelRangeUtilOoxml.AssignRowColumnNumbers(this);
                }
            }
            // Two IExcelRange values set both corners. The next block then sets the start again
            // from cell1, to the same values.
            if (cell1 is IExcelRange && cell2 is IExcelRange)
            {
                IExcelRange c1 = cell1 as IExcelRange;
                IExcelRange c2 = cell2 as IExcelRange;
                this.colStart = c1.Column;
                this.rowStart = c1.Row;
                this.colEnd = c2.Column;
                this.rowEnd = c2.Row;
                this.worksheet = worksheet;
            }
            // With only cell1 as an IExcelRange, the fields are written directly, not through the
            // properties, so rowEnd and colEnd stay 0.
            if (cell1 is IExcelRange)
            {
                IExcelRange cell = cell1 as IExcelRange;
                this.colStart = cell.Column;
                this.rowStart = cell.Row;
                this.worksheet = worksheet;
            }
            this.countScope = CountScope.Range;
        }
        public ExcelRangeOoxmlHolder(IExcelRange cell1, IExcelRange cell2, DocumentFormat.OpenXml.Spreadsheet.Worksheet worksheet)
        {
            // Each ContextObject must be an ExcelRangeOoxmlHolder, or the cast throws
            // InvalidCastException. Its Row and Column values are read, not its start or end
            // bounds.
            this.rowStart = ((ExcelRangeOoxmlHolder)(cell1.ContextObject)).Row;
            this.colStart = ((ExcelRangeOoxmlHolder)(cell1.ContextObject)).Column;
            this.rowEnd = ((ExcelRangeOoxmlHolder)(cell2.ContextObject)).Row;
            this.colEnd = ((ExcelRangeOoxmlHolder)(cell2.ContextObject)).Column;
            this.worksheet = worksheet;
            this.countScope = CountScope.Range;
        }
        /// <summary>
        /// Copy constructor. 
        /// </summary>
        public ExcelRangeOoxmlHolder(ExcelRangeOoxmlHolder other)
        {
            
            // Values are copied through the property setters. RowStart fills the still-zero end,
            // which RowEnd then overwrites. The CellAddress setter runs AssignRowColumnNumbers
            // again on the copied address.
            this.Worksheet = other.Worksheet;
            this.RowStart = other.RowStart;
            this.RowEnd = other.RowEnd;
            this.ColStart = other.ColStart;
            this.ColEnd = other.ColEnd;
            this.Row = other.Row;
            this.Column = other.Column;
            this.CellAddress = other.CellAddress;
            this.FullAddress = other.FullAddress;
            this.RangeType = other.RangeType;
            this.SearchText = other.SearchText;
            this.CopyMode = other.CopyMode; 
            this.countScope = other.CountScope;
        }
        public DocumentFormat.OpenXml.Spreadsheet.Worksheet Worksheet
        {
            get { return this.worksheet; }
            set { this.worksheet = value; }
        }
        public int RowStart
        {
            get { return this.rowStart; }
            // The end bound is filled only while it is 0. On a fresh holder, RowStart = 5 makes
            // RowEnd 5, but a later RowStart = 8 leaves RowEnd at 5.
            set
            {
                this.rowStart = value;
                if (rowEnd == 0)
                {
                    rowEnd = rowStart;
                }
            }
        }
        public int RowEnd
        {
            get
            {
                return this.rowEnd;
            }
            set { this.rowEnd = value; }
        }

        public int ColStart
        {
            get
            {
                return colStart;
            }
            // Follows the same rule as RowStart: colEnd is filled from the new start only while it
            // is still 0.
            set
            {
                this.colStart = value;
                if (colEnd == 0)
                {
                    colEnd = colStart;
                }
            }
        }
        public int ColEnd
        {
            get { return this.colEnd; }
            set { this.colEnd = value; }
        }
        public int Row
        {
            get { return this.row; }
            // When RangeType is Cells, setting Row = 3 collapses the range to rows 3..3. Otherwise
            // only the row field changes.
            set
            {
                this.row = value;
                if (this.RangeType == RangeType.Cells)
                {
                    this.rowStart = value;
                    this.rowEnd = value;
                }
            }
        }
        public int Column
        {
            get { return this.column; }
            set
            {
                this.column = value;
                if (this.RangeType == RangeType.Cells)
                {
                    this.colStart = value;
                    this.colEnd = value;
                }
            }
        }
        public string CellAddress
        {
            get { return this.cellAddress; }
            // Every assignment, even of the same string, reruns AssignRowColumnNumbers with this
            // holder.
            set
            {
                this.cellAddress = value;
                ExcelRangeUtilOoxml.AssignRowColumnNumbers(this);
            }
        }
        public string FullAddress { get; set; }
        public RangeType RangeType { get; set; }
        public string SearchText { get; set; }
        public CopyMode CopyMode { get; set; }

        /// <summary>
        /// Every constructor except the parameterless one sets this to Range or copies it from the
        /// source holder.
        /// </summary>
        public CountScope CountScope
        {
            get { return countScope; }
            set { countScope = value; }
        }
    }
}
