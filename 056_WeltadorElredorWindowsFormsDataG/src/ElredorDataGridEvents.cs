/*
 * Event-argument classes passed by the grid. Most carry a cell, row, column or value that is fixed
 * when the object is built and can only be read. A few carry more. The validate args let a handler
 * replace values, set an error text and mark the event handled. The before-remove args can be
 * cancelled. The paste args map a copied row to the index it is pasted at. The add args carry an
 * index and an optional prepare state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms.CommonControls;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Carries the raw cell value together with the cell it belongs to.
    /// </summary>
    public class ElredorFormattedTextEventArgs : EventArgs
    {
        private object cellValue;
        private ElredorDataGridCell cell;

        public ElredorFormattedTextEventArgs(object cellValue, ElredorDataGridCell cell) 
        {
            this.cellValue = cellValue;
            this.cell = cell;
        }
        public object CellValue 
        {
            get { return this.cellValue; }
        }
        public ElredorDataGridCell Cell 
        {
            get { return this.cell; }
        }
    }

    public class ElredorRowDataEventArgs : EventArgs
    {
        private ElredorDataGridRow row;
        
        public ElredorRowDataEventArgs(ElredorDataGridRow row) 
        {
            this.row = row;
        }
        public ElredorDataGridRow Row 
        {
            get { return this.row; }
        }
    }

    public class ElredorColumnDataEventArgs : System.EventArgs
    {
        private ElredorDataGridColumn column;
        public ElredorColumnDataEventArgs(ElredorDataGridColumn column) { this.column = column; }
        public ElredorDataGridColumn Column { get { return this.column; } }
    }

    /// <summary>
    /// Handled comes from HandledEventArgs. Error starts as an empty string, not null.
    /// </summary>
    public class ElredorCustomValidateEventArgs : System.ComponentModel.HandledEventArgs
    {
        private ElredorDataGridCell cell;
        private object newValue;
        private object baseValue;
        private string error = "";

        public string Error { get { return error; } set { error = value; } }

        public ElredorCustomValidateEventArgs(ElredorDataGridCell cell, object newValue, object baseValue)
        {
            this.cell = cell;
            this.newValue = newValue;
            this.baseValue = baseValue;
        }

        public ElredorDataGridCell Cell { get { return cell; } }

        /// <summary>
        /// NewValue and BaseValue can be written, so a handler can substitute either value.
        /// </summary>
        public object NewValue { get { return newValue; } set { newValue = value; } }
        public object BaseValue { get { return baseValue; } set { baseValue = value; } }
    }

    public class ElredorCellDataEventArgs : System.EventArgs
    {
        private ElredorDataGridCell cell;
        public ElredorCellDataEventArgs(ElredorDataGridCell cell) { this.cell = cell; }
        public ElredorDataGridCell Cell { get { return this.cell; } }
    }
    
    public class ElredorColumnAddEventArgs : System.EventArgs
    {
        private ElredorDataGridColumn column;
        public ElredorColumnAddEventArgs(ElredorDataGridColumn column) 
        { this.column = column; }
        public ElredorDataGridColumn Column 
        { get { return this.column; } }
    }

    public class ElredorRowAddEventArgs : System.EventArgs
    {
        private int index = -1;
        private ElredorDataGridRow row;
        /// <summary>
        /// Keeps the enum's default value when the two-argument constructor is used.
        /// </summary>
        private ElredorDataGridPrepareNewState prepareNewState;

        public ElredorRowAddEventArgs(ElredorDataGridRow row, int index) 
        {
            this.index = index;
            this.row = row; 
        }
        public ElredorRowAddEventArgs(ElredorDataGridRow row, int index, ElredorDataGridPrepareNewState prepareNewState)
            : this(row, index) 
        {
            this.prepareNewState = prepareNewState;
        }

        public int Index { get { return this.index; } }
        public ElredorDataGridRow Row { get { return this.row; } }
        public ElredorDataGridPrepareNewState PrepareNewState { get { return this.prepareNewState; } }
    }

    /// <summary>
    /// Derives from CancelEventArgs, so a handler can set Cancel before the row is removed.
    /// </summary>
    public class ElredorBeforeRowRemoveEventArgs : System.ComponentModel.CancelEventArgs
    {
        private int index = -1;
        private ElredorDataGridRow row;

        public ElredorBeforeRowRemoveEventArgs(ElredorDataGridRow row, int index)
        {
            this.index = index;
            this.row = row;
        }

        public int Index { get { return this.index; } }
        public ElredorDataGridRow Row { get { return this.row; } }
    }

    public class ElredorRowPasteEventArgs : System.EventArgs 
    {
        private int pasteStartIndex = -1;
        /// <summary>
        /// The rows being pasted, in order. Position i in this collection lands at pasteStartIndex
        /// + i.
        /// </summary>
        private ElredorDataGridRowCollection rows;

        public ElredorRowPasteEventArgs(ElredorDataGridRowCollection rows, int pasteStartIndex) 
        {
            this.rows = rows;
            this.pasteStartIndex = pasteStartIndex; 
        }

        public int PasteStartIndex { get { return this.pasteStartIndex; } }
        public ElredorDataGridRowCollection Rows { get { return this.rows; } }

        /// <summary>
        /// Finds copiedRow by reference; the casts to object make == compare identity even if an
        /// operator is overloaded. Example: pasteStartIndex is 5 and copiedRow is rows[2], so the
        /// result is 7. The result is -1 when the row is not in the collection or pasteStartIndex
        /// is negative.
        /// </summary>
        public int GetPastingRowIndex(ElredorDataGridRow copiedRow)
        {
            if (pasteStartIndex < 0)
                return -1;
            for (int i = 0; i < rows.Count; i++)
                if ((object)copiedRow == (object)rows[i])
                    return pasteStartIndex + i;
            return -1;
        }
    }

    public class ElredorSelectionChangeEventArgs : System.EventArgs
    {
        private MouseButtons button ;
        private int rowIndex = -1;
        /// <summary>
        /// A column index, not a column object; -1 is only the initial value before the constructor
        /// sets it.
        /// </summary>
        private int column = -1;
        private ElredorDataGridRow row;

        public ElredorSelectionChangeEventArgs(int rowIndex, int column, ElredorDataGridRow row, MouseButtons button)
        {
            this.rowIndex = rowIndex;
            this.column = column;
            this.row = row;
            this.button = button;
        }
        public MouseButtons Button { get { return this.button; } }
        public int RowIndex 
        {
            get { return this.rowIndex; }
        }
        public int Column 
        {
            get { return this.column; }
        }
        public ElredorDataGridRow Row 
        {
            get { return this.row; }
        }
    }

}
