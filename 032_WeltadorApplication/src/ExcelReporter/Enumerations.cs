namespace Weltador.Application.ExcelReporter.EndUserPane
{
    /// <summary>The pane shown in the end-user report book.</summary>
    public enum PaneType { Na, Home, UsedSourceTypes, Parameter, WriteBack }
}

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    /// <summary>What the design grid pane edits: a cell, a design row or a design column.</summary>
    public enum ReportGridMode { Cell, Row, Column }
}

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    /// <summary>What the report dialog is opened for.</summary>
    public enum SaveDialogMode { Save, SaveAs, Load, Order, Publish }

    /// <summary>The grids whose copied rows DataGridViewController keeps apart.</summary>
    public enum GridType { Criteria, Repeater }
}

namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// The edit of the design sheet now in progress (from the ribbon, the right-click menu or a paste),
    /// which the change handlers use to keep the design in step.
    /// </summary>
    public enum EditType
    {
        None, Default, Add, Delete, Clear, Paste, RibbonAdd, RibbonDelete,
        InsertCell, InsertCells, InsertRow, InsertRows, InsertColumn, InsertColumns,
        DeleteCell, DeleteCells, DeleteRow, DeleteRows, DeleteColumn, DeleteColumns
    }
}
