/*
 * Declares the delegate signatures for the grid's events and internal callbacks. Most public ones
 * follow the sender-plus-event-args pattern with a grid-specific args type. The internal ones pass
 * columns, rows, cells, controls or an extend mode directly instead.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// This is the type of ColorSelected on ElredorColorSelector and on the color control that
    /// feeds it.
    /// </summary>
    public delegate void ColorSelectedEventHandler(object sender, ColorSelectedEventArgs e);

    internal delegate void ColumnsLengthChangeHandler(ElredorDataGridColumn column);

    /// <summary>
    /// Unlike EventHandler, the handler returns a bool to the code that raises the event.
    /// </summary>
    internal delegate bool EventHandlerEx(object sender, EventArgs e);

    public delegate void ElredorBeforeRowAddEventHandler(object sender, CancelEventArgs e);

    public delegate void ElredorBeforeRowPasteEventHandler(object sender, ElredorRowPasteEventArgs e);

    public delegate void ElredorBeforeRowRemoveEventHandler(object sender, ElredorBeforeRowRemoveEventArgs e);

    /// <summary>
    /// The handler returns the draw style to the raiser, the same enum that
    /// IElredorDataGridEditorCellCustomPaint.CellCustomPaint returns.
    /// </summary>
    public delegate ElredorDataGridCustomCellDrawStyle ElredorCellCustomPaintEventHandler(object sender, ElredorCellCustomPaintEventArgs e);

    public delegate void ElredorCellDataEventHandler(object sender, ElredorCellDataEventArgs e);

    public delegate void ElredorCellValueChangingEventHandler(object sender, ElredorCustomValidateEventArgs e);

    public delegate void ElredorColumnAddEventHandler(object sender, ElredorColumnAddEventArgs e);

    public delegate void ElredorColumnDataEventHandler(object sender, ElredorColumnDataEventArgs e);

    /// <summary>
    /// The handler returns a string to the raiser instead of void.
    /// </summary>
    public delegate string ElredorCustomValidateEventHandler(object sender, ElredorCustomValidateEventArgs e);

    /// <summary>
    /// The handler returns a string to the raiser, the same shape as
    /// ElredorCustomValidateEventHandler but with its own args type.
    /// </summary>
    public delegate string ElredorFormattedTextEventHandler(object sender, ElredorFormattedTextEventArgs e);

    public delegate void ElredorMouseEventHandler(object sender, ElredorMouseEventArgs e);

    public delegate void ElredorPrepareNewRowEventHandler(object sender, ElredorRowAddEventArgs e);

    public delegate void ElredorRowAddEventHandler(object sender, ElredorRowAddEventArgs e);

    public delegate void ElredorRowDataEventHandler(object sender, ElredorRowDataEventArgs e);

    public delegate void ElredorSelectionChangeEventHandler(object sender, ElredorSelectionChangeEventArgs e);

    /// <summary>
    /// Passes the row index, the row, the cell and the ListChangedType action as separate
    /// arguments, with no sender.
    /// </summary>
    internal delegate void ItemChangeEventHandler(int RowIndex, ElredorDataGridRow row, ElredorDataGridCell cell, ListChangedType Action);

    /// <summary>
    /// Takes no sender and no arguments.
    /// </summary>
    public delegate void PaintingCompleted();

    internal delegate void UpdateOptionClickHandler(ElredorDataGrid.ExtendMode extendMode);

    internal delegate void ValueChangedHandler(Control control, object val);
}
