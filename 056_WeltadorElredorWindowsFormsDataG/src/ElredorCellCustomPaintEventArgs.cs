using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// This class incapsulates all information a CustomPaintClient gets on the PaintCellEvent
    /// </summary>
    public class ElredorCellCustomPaintEventArgs
    {
        private ElredorRTLGraphics g;
        private Rectangle rect;
        private ElredorDataGridCell cell;
        private bool isSelected;




        /// <summary>
        /// An internal constructor (used in ElredorDataGridCell)
        /// </summary>
        internal ElredorCellCustomPaintEventArgs()
        {
        }

        /// <summary>
        /// An internal constructor (used in ElredorDataGridCell)
        /// </summary>
        internal ElredorCellCustomPaintEventArgs(ElredorRTLGraphics g, Rectangle rect, ElredorDataGridCell cell, bool isSelected)
        {
            Init(g, rect, cell, isSelected);
        }

        /// <summary>
        /// Initializes the object
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        /// <param name="cell"></param>
        /// <param name="isSelected"></param>
        internal void Init(ElredorRTLGraphics g, Rectangle rect, ElredorDataGridCell cell, bool isSelected)
        {
            this.g = g;
            this.rect = rect;
            this.cell = cell;
            this.isSelected = isSelected;
        }
        
        /// <summary>
        /// Get a reference to the decribing cell
        /// </summary>
        public ElredorDataGridCell Cell
        {
            get { return cell; } 
        }

        /// <summary>
        /// Get a reference to the Graphics object to draw in.
        /// Please not that it is always the Client.Grfx references of the grid
        /// that contains the cell
        /// </summary>
        public ElredorRTLGraphics Graphics
        {           
             get { return g; }
        }
    
        /// <summary>
        /// Gets the current drawing rectangle 
        /// </summary>
        public Rectangle Rectangle
        {
            get { return rect; }
        }
        
        /// <summary>
        /// Tells if the cell is selected or not
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
        }



    }//ElredorCellCustomPaintEventArgs class
}
