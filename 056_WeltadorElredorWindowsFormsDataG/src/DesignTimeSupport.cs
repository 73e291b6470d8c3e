// Type converters and property editors the grid's classes name in their attributes. They serve the
// property grid (and the Visual Studio designer, a host not part of this code base): the
// converters show the grid's parts as expandable objects; the editors are plain stand-ins for the
// designer's dialogs and leave the value as it is.
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>Shows a grid row as an expandable object.</summary>
    public class RowConverter : ExpandableObjectConverter
    {
    }

    /// <summary>Shows a grid column as an expandable object.</summary>
    public class ColumnConverter : ExpandableObjectConverter
    {
    }

    /// <summary>Shows a columns caption as an expandable object.</summary>
    public class ColumnsCaptionConverter : ExpandableObjectConverter
    {
    }

    /// <summary>Shows the grid component properties as an expandable object.</summary>
    public class GridComponentPropertiesConverter : ExpandableObjectConverter
    {
    }

    /// <summary>Shows a delayed event as an expandable object.</summary>
    public class EventConverter : ExpandableObjectConverter
    {
    }

    /// <summary>Stand-in for the designer's function (macro) editor of a column.</summary>
    public class MacroEditor : UITypeEditor
    {
    }

    /// <summary>Stand-in for the designer's range condition editor of a column.</summary>
    public class ValueRangeEditor : UITypeEditor
    {
    }
}

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>Stand-in for the designer's drop-down editor of the grouping columns.</summary>
    public class GroupingColumnsDropDown : UITypeEditor
    {
    }
}
