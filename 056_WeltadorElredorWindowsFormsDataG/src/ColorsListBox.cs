/*
 * A list box that paints each item as a color swatch and reports the chosen color to listeners.
 * Items hold ARGB colors as boxed ints. OnDrawItem fills an inset rectangle with each item's
 * color, or with a gray-and-white checkerboard when the item equals int.MinValue, and outlines it
 * unless the item is selected. A mouse click and the Enter key both go through OnColorSelect,
 * which raises ColorSelected with the selected item's int value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;


namespace Weltador.Elredor.Windows.Forms.DataGrid
{	
    public class ColorsListBox : ListBox
    {

        /// <summary>
        /// The getter always reports OwnerDrawFixed and the setter ignores the value passed, so the
        /// box stays owner drawn and OnDrawItem always paints the items.
        /// </summary>
        [Browsable(false)]
        public new DrawMode DrawMode
        {
            get{
                return DrawMode.OwnerDrawFixed;
            }
            set{
                base.DrawMode = DrawMode.OwnerDrawFixed;
            }
        }

        /// <summary>
        /// Every item must be a boxed int, because OnDrawItem and OnColorSelect cast items with
        /// (int) and any other type throws InvalidCastException. The property is hidden from the
        /// designer, so item lists are filled in code.
        /// </summary>
        [
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          Browsable(false)
        ]
        public new ListBox.ObjectCollection Items
        {
            get
            {
                return base.Items;
            }
        }

        public ColorsListBox():base()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }
		
        protected override void OnDrawItem(DrawItemEventArgs e) 
        {
            // Index is -1 when there is nothing to paint, such as an empty list, so only the base
            // handler runs in that case.
            if ( e.Index > -1 )
            {
                e.DrawBackground();

                Rectangle rc;
                // The swatch is inset from the item bounds; for example, bounds (0, 0, 100, 16)
                // give a rectangle at (0, 2) that is 99 wide and 11 high.
                rc = new Rectangle(e.Bounds.Left, e.Bounds.Top + 2, e.Bounds.Width - 1, e.Bounds.Height - 5);

                // int.MinValue is the marker for an item drawn as a checkerboard instead of a
                // solid color.
                if ((int)Items[e.Index] != int.MinValue)
                {
                    // Color.FromArgb(int) takes alpha from the top byte, so a value whose alpha is
                    // 0 paints nothing over the background.
                    Color clr = Color.FromArgb( (int)Items[e.Index] );
                    using ( Brush br = new SolidBrush( clr ) )
                    {
                        e.Graphics.FillRectangle( br, rc );
                    }
                }
                else
                {
                    using ( HatchBrush hatchBrush = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.LightGray, Color.White) )
                    {
                        e.Graphics.FillRectangle( hatchBrush, rc );
                    }
                }

                // The border is drawn in ForeColor only on items that are not selected.
                if( (e.State & DrawItemState.Selected) != DrawItemState.Selected )
                {
                    using ( Pen penBorder = new Pen( e.ForeColor ) )
                    {
                        e.Graphics.DrawRectangle( penBorder, rc );
                    }
                }
                
                e.DrawFocusRectangle();
            }

            base.OnDrawItem( e );
        }
		
        #region ColorSelected Event ------------------------------------

				
        public event ColorSelectedEventHandler ColorSelected;

        /// <summary>
        /// The event is raised after the base handling on every click, including a click on the
        /// item that is already selected.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick( e );
            OnColorSelect();
        }
		
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Enter arrives as '\r'. Marking it handled before the base call keeps the key from
            // further default processing.
            if(e.KeyChar == '\r')
            {
                this.OnColorSelect();
                e.Handled = true;
            }
            base.OnKeyPress (e);
        }
		
        /// <summary>
        /// Raises ColorSelected for the selected item; nothing is raised when no item is selected.
        /// </summary>
        private void OnColorSelect()
        {
            if(ColorSelected != null && this.SelectedItem != null)
                ColorSelected(this, new ColorSelectedEventArgs((int)this.SelectedItem));
        }
		#endregion
    }
    #region public ColorSelectedEventArgs
	
    [Serializable]
    public class ColorSelectedEventArgs : EventArgs
    {
        #region Public Fields

        /// <summary>
        /// The ARGB int of the selected item, exactly as it is stored in Items.
        /// </summary>
        public readonly int ColorSelected;

        #endregion

        #region Constructors

        public ColorSelectedEventArgs(int colorSelected)
        {
            ColorSelected = colorSelected;
        }

        #endregion
    }

    #endregion
}
