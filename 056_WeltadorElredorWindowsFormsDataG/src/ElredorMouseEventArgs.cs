using System;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Mouse event data of the grid: the mouse data plus the row and column under the mouse
    /// (-1 where there is none).
    /// </summary>
    public class ElredorMouseEventArgs : MouseEventArgs
    {
        internal int row = -1;
        internal int column = -1;

        public ElredorMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }

        /// <summary>
        /// The row index under the mouse.
        /// </summary>
        public int Row
        {
            get { return row; }
        }

        /// <summary>
        /// The column index under the mouse.
        /// </summary>
        public int Column
        {
            get { return column; }
        }
    }
}
