/*
 * Declares contracts for grid editors: custom cell painting and next-value stepping, a drop-down
 * button image, formatted display text, and cell value plus cursor access with a change event. It
 * also declares one interface that exposes the owning grid.
 */
using System;
using System.Drawing;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    public interface IElredorDataGrid
    {
        ElredorDataGrid ParentDataGrid { get; }
    }

    public interface IElredorDataGridEditorCellCustomPaint
    {
        /// <summary>
        /// Returns the same draw-style enum that ElredorCellCustomPaintEventHandler returns.
        /// </summary>
        ElredorDataGridCustomCellDrawStyle CellCustomPaint(ElredorRTLGraphics g, Rectangle rect, ElredorDataGridCell cell, bool isSelected);

        void SetCellNextValue(ElredorDataGridCell cell, bool setNextValueAnyway, int xCell, int yCell, int x, int y);
    }

    public interface IElredorDataGridEditorDropDown
    {
        bool ShowDropDown { get; set; }

        Image ButtonDownImage(int height);
    }

    public interface IElredorDataGridEditorFormattedDisplayValue
    {
        string GetFormattedDisplayValue(object cellValue);
    }

    public interface IElredorDataGridEditorText
    {
        event EventHandler DataGridEditorValueChanged;

        object CellValue { get; set; }

        int CursorPosition { get; set; }
    }

    /// <summary>
    /// Internal, so only code in this assembly can implement or use it.
    /// </summary>
    internal interface IElredorDropDownList
    {
        ElredorDropDownList DropDownControl { get; set; }
    }
}
