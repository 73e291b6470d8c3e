/*
 * Context menu strip for the grid that carries a point field, which starts as Point.Empty.
 */
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms.DataGrid;
using System.Drawing;
using Weltador.Elredor.Windows.Forms.CommonControls;
using System.Diagnostics.CodeAnalysis;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    class ElredorContextMenuStripEx : ElredorContextMenuStrip
    {
        public Point point = Point.Empty;

        public ElredorContextMenuStripEx()
            : base() { }
    }
}
