using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms.CommonControls
{
    /// <summary>
    /// Implements a splitter that has a transparent background.
    /// </summary>
    public class ElredorTransparentSplitter : System.Windows.Forms.Splitter
    {
        private const FixedPanel DefaultSplitterSource = FixedPanel.Panel1;
        private System.ComponentModel.Container components = null;
        private int lastParentWidth;
        private Control resizeParent;

        // Custom drag for snapping feature
        private bool dragging;
        private Control leftPanel;

        // used for providing snapping feature.
        private int snapPosition;
        private int snapDistance;
        private int mouseDownScreenX;
        private int mouseDownClientX;

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public ElredorTransparentSplitter() : base()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
                        
            // Transparency relies on both styles together with the extended style set in
            // CreateParams; removing one lets the default background paint through.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true); 
            this.SetStyle(ControlStyles.Opaque, true);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion

        /// <summary>
        /// Specifies the snap position of the splitter. A snap position is used to provide snap
        /// feature during the mouse drag forces the resize behavior to snap the custom location
        /// specified by this API.
        /// </summary>
        /// <param name="snapPosition">Snap position location</param>
        /// <param name="snapDistance">The distance of snapping along the width</param>
        public void SetSnap(int snapPosition, int snapDistance) 
        {
            this.snapPosition = snapPosition;
            this.snapDistance = snapDistance;
        }


        /// <summary>
        /// Gets the creation param for creating the splitter userControl.
        /// </summary>
        protected override CreateParams CreateParams 
        {
            get 
            {
                CreateParams cp = base.CreateParams;

                // For transparent
                cp.ExStyle |= 0x20;

                if (RightToLeft == RightToLeft.Yes) 
                {
                    // Mirrors the window layout for right-to-left parents without passing that
                    // mirroring on to child windows.
                    cp.ExStyle |= 0x400000 | 0x100000;   // WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT
                }

                return cp;
            }
        }


        /// <summary>
        /// Process the mouse down event and set a flag for the dragging.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // used for caching the leftPanel for providing snapping effect.
            if (leftPanel == null) 
            {
                // Looked up once and cached, so a fill panel added or replaced after the first
                // mouse-down is not picked up.
                leftPanel = GetLeftPanel();
            }
            mouseDownClientX = e.X;
            mouseDownScreenX = Cursor.Position.X;
            dragging = true;

            base.OnMouseDown(e);
        }


        /// <summary>
        /// Process the onMouseUp and see if we need to force an update
        /// </summary>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            dragging = false;
            base.OnMouseUp(e);
        }
        protected override void OnMouseMove(MouseEventArgs e) 
        {
            // A snap distance of zero or less turns snapping off and the base drag runs unchanged.
            if (dragging && snapDistance > 0) 
            {
                Point screenPos = Cursor.Position;
                // Width the left (fill) panel would reach if it followed the cursor; the drag
                // delta is taken in screen coordinates, so it stays valid while the splitter
                // itself moves.
                int nextLeftWidth = leftPanel.Width + (screenPos.X - mouseDownScreenX);

                // Snap window is open on both ends: with position 200 and distance 10, widths 191
                // to 209 snap, while 190 and 210 follow the cursor.
                if (nextLeftWidth > (snapPosition - snapDistance) && nextLeftWidth < (snapPosition + snapDistance)) 
                {
                    Point snapScreenPoint = leftPanel.PointToScreen(new Point(snapPosition, 0));
                    Point snapClientPoint = PointToClient(snapScreenPoint);                            
                    // Converts the snap column into the X the base splitter expects, keeping the
                    // grab offset from mouse-down so the splitter lands on the snap line instead
                    // of jumping by the offset.
                    int control_left_snap = snapClientPoint.X + mouseDownClientX - Width;
                    base.OnMouseMove( new MouseEventArgs(e.Button, e.Clicks, control_left_snap, e.Y, e.Delta));
                }
                else 
                {
                    base.OnMouseMove(e);
                }
            }
            else
            {
                base.OnMouseMove(e);
            }
        }



        /// <summary>
        /// Process the onMouseEnter event forces a redraw.
        /// </summary>
        protected override void OnMouseEnter(System.EventArgs e)  
        {
            base.OnMouseEnter(e);
            InvalidateEx();
        }


        /// <summary>
        /// Process the onMouseLeave event forces a redraw.
        /// </summary>
        protected override void OnMouseLeave(System.EventArgs e) 
        {
            base.OnMouseLeave(e);
            InvalidateEx();
        }
        
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {           
            base.OnPaintBackground(e);
            System.Drawing.Graphics graphics = e.Graphics;

            // The fill is a fixed 5000 by 5000 area, so it covers the whole splitter only while
            // the splitter stays inside that size.
            System.Drawing.Rectangle rectangle = new Rectangle(0, 0, 5000, 5000);
            graphics.FillRectangle(Brushes.Green, rectangle);
        }

        /// <summary>
        /// Method overridden to detect changes in the BackColor property, if back color is changes
        /// force a redraw.
        /// </summary>
        protected override void OnBackColorChanged(System.EventArgs e)
        {
            if (this.Parent != null)
            {   
                InvalidateEx();
            }
            base.OnBackColorChanged(e);
        }


        /// <summary>
        /// Method overridden to detect changes in the parent BackColor property and forces a redraw
        /// if it is changed.
        /// </summary>
        protected override void OnParentBackColorChanged(System.EventArgs e)
        {   
            this.Invalidate();
            base.OnParentBackColorChanged(e);
        }


        /// <summary>
        /// Method overridden from the base class to detect splitter moved and put the control into the dirty
        /// state forcing a redraw.
        /// </summary>
        protected override void OnSplitterMoved(SplitterEventArgs e)
        {
            base.OnSplitterMoved(e);
            InvalidateEx();
        }


        /// <summary>
        /// Process the parent resize event and handle the layout accordingly.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (resizeParent != null)
            {
                resizeParent.Resize -= new EventHandler(Parent_Resize);
            }
            resizeParent = this.Parent;
            if (this.Parent != null)        
            {           
                lastParentWidth = this.Parent.Width;
                // The handler is moved from the previous parent to the current one each time
                // the parent changes.
                this.Parent.Resize += new EventHandler(Parent_Resize);
            }
        }

        private void Parent_Resize(object sender, System.EventArgs e)
        {
            int width = this.Parent.Width;
            if (width != lastParentWidth)
            {
                Control rightPanel = GetRightPanel();
                if (rightPanel != null)
                {
                    // Parent growth or shrinkage is taken out of the right-docked panel's width,
                    // so the fill panel on the left keeps its width while the parent resizes.
                    int leftPanelWidth = rightPanel.Width - (lastParentWidth - this.Parent.Width);

                    // At a scale factor of 2 or more, only widths from 1 to 9999 are applied;
                    // other results leave the right panel unchanged.
                    if (ElredorDPIUtilities.ScaleFactor >= 2)
                    {
                        if (leftPanelWidth > 0 && leftPanelWidth < 10000)
                            rightPanel.Width = leftPanelWidth;
                    }
                    else
                        rightPanel.Width = leftPanelWidth;
                }
                // Stored even when there is no right panel, so the next resize compares against
                // the current width.
                lastParentWidth = width;
            }            
        }

        /// <summary>
        /// Returns the first non-splitter child docked Fill, or null when there is no parent or no
        /// such child.
        /// </summary>
        private Control GetLeftPanel()
        {
            Control pr = this.Parent;

            if (pr != null)
            {
                for (int i = 0, n = pr.Controls.Count; i < n; i++)
                {
                    Control c = pr.Controls[i];
                    if (c.Dock == DockStyle.Fill && !(c is ElredorTransparentSplitter))
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first non-splitter child docked Right, or null when there is no parent or no
        /// such child.
        /// </summary>
        private Control GetRightPanel()
        {
            Control pr = this.Parent;

            if(pr != null)
            {
                for (int i = 0, n = pr.Controls.Count; i < n; i++)
                {
                    Control c = pr.Controls[i];
                    if (c.Dock == DockStyle.Right && !(c is ElredorTransparentSplitter))
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Performs the invalidation and Updates the controls. It's similar method of Invalidate() but
        /// redraws the splitter exclusively.
        /// </summary>
        private void InvalidateEx() 
        {
            if (this.Parent != null) 
            {
                // Invalidates the parent over the splitter's bounds, child windows included, so
                // the parent's background behind the transparent splitter is redrawn.
                this.Parent.Invalidate(new Rectangle(this.Location, this.Size), true);
            }
        }
    }
}
