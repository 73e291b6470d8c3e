/*
 * Declares the option enums used across the grid. Most are plain lists numbered from zero, so
 * default(T) is the first member. Four carry [Flags] and use power-of-two values that can be
 * combined. In those four, None is the bit 1 rather than zero, so a value of zero matches no named
 * member.
 */
using System;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Has the same members and values as ElredorDataGridImageRenderingMode.
    /// </summary>
    public enum ElredorDataGridBackColorRenderingMode
    {
        Default = 0,
        None = 1,
        Column = 2,
        Row = 3,
        Cell = 4,
    }

    public enum ElredorDataGridBorderStyle
    {
        None = 0,
        FixedSingle = 1,
        System3D = 2,
        SystemFlat = 3,
        Fixed3D = 4,
    }

    public enum ElredorDataGridCaptionMode
    {
        None = 0,
        FixedSingle = 1,
        Fixed3D = 2,
    }

    /// <summary>
    /// This is the return type of ElredorCellCustomPaintEventHandler and CellCustomPaint. Both = 3
    /// equals ImageOnly | TextOnly numerically, although the enum has no [Flags].
    /// </summary>
    public enum ElredorDataGridCustomCellDrawStyle
    {
        None = 0,
        ImageOnly = 1,
        TextOnly = 2,
        Both = 3,
    }

    public enum ElredorDataGridDropDownListType
    {
        DataGrid = 0,
        ListBox = 1,
        ListView = 2,
        TreeView = 3,
        Custom = 4,
    }

    public enum ElredorDataGridDropDownStyle
    {
        None = 0,
        ShowAlways = 1,
        ShowImageOnMouseMove = 2,
    }

    /// <summary>
    /// Members combine as bits, for example Integer | NextValue = 4 + 16 = 20.
    /// </summary>
    [Flags]
    public enum ElredorDataGridEditCharacterModes
    {
        None = 1,
        Any = 2,
        Integer = 4,
        CharOnly = 8,
        NextValue = 16,
    }

    /// <summary>
    /// ReadOnly is zero, so an unset value of this type reads as ReadOnly.
    /// </summary>
    public enum ElredorDataGridEditMode
    {
        ReadOnly = 0,
        EditOnce = 1,
        Editable = 2,
    }

    /// <summary>
    /// Values run from 0 to 14 with None last. An unset value is therefore TextBox, not None.
    /// </summary>
    public enum ElredorDataGridEditorType
    {
        TextBox = 0,
        MultilineTextBox = 1,
        RichTextBox = 2,
        DropDownList = 3,
        DropDownDatePicker = 4,
        UrlDetailView = 5,
        DetailView = 6,
        CheckBox = 7,
        ReadOnlyUrl = 8,
        ReferenceBox = 9,
        EnumerationBox = 10,
        LovButton = 11,
        EditableLov = 12,
        Custom = 13,
        None = 14,
    }

    public enum ElredorDataGridGraphicMode
    {
        Flat = 0,
        Fixed3D = 1,
        GradientGraphics = 2,
        GradientGraphicsEx = 3,
        HighGraphics = 4,
    }

    public enum ElredorDataGridGroupNodeSorting
    {
        None = 0,
        Count = 1,
        Sum = 2,
        Average = 3,
        Minimum = 4,
        Maximum = 5,
    }

    /// <summary>
    /// Summaries combine as bits, for example Sum | Average = 2 + 4 = 6.
    /// </summary>
    [Flags]
    public enum ElredorDataGridGroupSummaries
    {
        None = 1,
        Sum = 2,
        Average = 4,
        Minimum = 8,
        Maximum = 16,
    }

    /// <summary>
    /// Lines combine as bits, for example HeaderLineTop | HeaderLineBottom | HeaderSeparator = 14.
    /// </summary>
    [Flags]
    public enum ElredorDataGridHeaderLines
    {
        None = 1,
        HeaderLineTop = 2,
        HeaderLineBottom = 4,
        HeaderSeparator = 8,
    }

    public enum ElredorDataGridImageRenderingMode
    {
        Default = 0,
        None = 1,
        Column = 2,
        Row = 3,
        Cell = 4,
    }

    public enum ElredorDataGridItemIndexer
    {
        Any = 0,
        AllRows = 1,
        BoundOrder = 2,
        HierarchyOrder = 3,
    }

    /// <summary>
    /// Both = 3 equals Vertical | Horizontal numerically, although the enum has no [Flags].
    /// </summary>
    public enum ElredorDataGridLine
    {
        None = 0,
        Vertical = 1,
        Horizontal = 2,
        Both = 3,
    }

    public enum ElredorDataGridMasterDetailStyle
    {
        None = 0,
        BackForwardFill = 1,
        TreeWithHorizontalBar = 2,
        TreeWithVerticalBar = 3,
    }

    public enum ElredorDataGridNewRowEditMode
    {
        Default = 0,
        AlwaysEditable = 1,
    }

    public enum ElredorDataGridPrepareNewState
    {
        None = 0,
        BeforeServerCall = 1,
        AfterServerCall = 2,
    }

    public enum ElredorDataGridRTFValueType
    {
        None = 0,
        Text = 1,
        RTF = 2,
        ByteArray = 3,
    }

    /// <summary>
    /// Opposite choices such as CaseSensitive and NotCaseSensitive are separate bits. For example,
    /// NotCaseSensitive | FormattedText | MatchWholeString = 2 + 8 + 16 = 26.
    /// </summary>
    [Flags]
    public enum ElredorDataGridSearchParameters
    {
        CaseSensitive = 1,
        NotCaseSensitive = 2,
        ActualValue = 4,
        FormattedText = 8,
        MatchWholeString = 16,
        FindIncurrentField = 32,
    }

    /// <summary>
    /// None is zero, so an unset sort order means no sorting.
    /// </summary>
    public enum ElredorDataGridSortOrder
    {
        None = 0,
        Ascending = 1,
        Descending = 2,
    }

    public enum ElredorDataGridSummeryAlign
    {
        None = 0,
        Vertical = 1,
    }

    public enum ElredorDataGridType
    {
        Normal = 0,
        TreeType = 1,
        MergeCellGroupType = 2,
        TreeStyleGroupType = 3,
        ListView = 4,
    }
}
