/*
 * Grid panel that starts with a WhiteSmoke background, draws an ElredorSystemBorder border over
 * its normal painting, and ignores any later background color.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Drawing;
using Weltador.Elredor.Windows.Forms.CommonControls;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
    internal class PanelEx : Panel
    {
        private ElredorSystemBorder.ElredorBorderStyle borderStyle = ElredorSystemBorder.ElredorBorderStyle.SystemFlat;

        public PanelEx()
            : base()
        {
            base.BackColor = Color.WhiteSmoke;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ElredorSystemBorder.DrawBorder(e.Graphics, this, this.borderStyle);
        }

        
        [DefaultValue(typeof(ElredorSystemBorder.ElredorBorderStyle), "SystemFlat")]
        [Category("Appearance")]
        [Description("Gets or sets the border type of the grid control.")]
        public ElredorSystemBorder.ElredorBorderStyle BorderStyle
        {
            get { return borderStyle; }
            // Refresh redraws at once, so the new border shows without waiting for another
            // invalidation.
            set 
            {
               borderStyle = value;
               this.Refresh();
            }
        }

        /// <summary>
        /// The setter discards every value, and the property is hidden from the designer and the
        /// editor. The WhiteSmoke color set through base in the constructor therefore stays.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
            }
        }
    }
}
