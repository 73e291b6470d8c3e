/*
 * Hosts a ToolStrip in a small floating control under a thin title bar that carries a drawn close
 * "X". Painting the title bar records the X's bounds in rectCloser, and the mouse handlers
 * hit-test against that rectangle. A left press elsewhere on the title bar swaps the hover handler
 * for MoveForm, so the control drags within its parent; a left release swaps them back. Releasing
 * over the X gives the strip back to its owner, disposes the floater, and then raises
 * ToolBarClose.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms
{
	internal class ElredorToolBarFloater : UserControl, IDisposable
	{
		private UserControl toolBarOwner;
		private ToolStrip toolBar;
		private Pen controlBorderPen;
		/// <summary>
		/// Cached once so the same delegate instance can be attached on mouse down and detached on
		/// mouse up.
		/// </summary>
		private MouseEventHandler MouseMoveHandler;
		/// <summary>
		/// Bounds of the close button in title bar client coordinates, matching e.X/e.Y from title
		/// bar mouse events; it stays empty until the title bar first paints.
		/// </summary>
		private Rectangle rectCloser;
		/// <summary>
		/// Title-bar-relative point where the drag began, used by MoveForm as the offset origin.
		/// </summary>
		private int mouseDownX;
		private int mouseDownY;
		private int ctrlWidth;
		private Panel mainPanel;
		private Panel titleBar;
		internal event EventHandler ToolBarClose;
		private bool disposed = false;
		private Container components;

		private ElredorToolBarFloater()
		{
			InitializeComponent();
		}

		public ElredorToolBarFloater(System.Windows.Forms.ToolStrip tb)
		{
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.InitializeComponent();

			this.toolBar = tb;

			foreach (Control cntrl in tb.Controls)
			{
				ctrlWidth += cntrl.Width;
			}

			// Items must not be empty because Items[0] is read; each item is assumed as wide as
			// the first, e.g. 5 items of 23 pixels plus 0 for child controls gives 115.
			toolBar.Width = toolBar.Items.Count * toolBar.Items[0].Width + ctrlWidth;
			toolBar.RenderMode = ToolStripRenderMode.Professional;
			toolBar.Renderer = ElredorRichTextBox.Renderer;

			// The height adds the 15-pixel title bar and 6 pixels for padding and border, e.g. a
			// 25-pixel strip gives a client height of 46.
			this.ClientSize = new Size(toolBar.Width, toolBar.Height + titleBar.Height + 6);

			mainPanel.Controls.Add(toolBar);

			toolBar.Dock = DockStyle.Bottom;
			toolBar.Visible = true;

			controlBorderPen = new Pen(new SolidBrush(SystemColors.ControlDarkDark), 2.0f);
			this.titleBar.MouseDown += new MouseEventHandler(this.MouseDownHandler);
			this.titleBar.MouseUp += new MouseEventHandler(this.MouseUpHandler);
			this.titleBar.MouseMove += new MouseEventHandler(this.titleBar_MouseMove);
			this.titleBar.MouseLeave += new System.EventHandler(this.titleBar_MouseLeave);
			this.MouseMoveHandler = new MouseEventHandler(MoveForm);
		}

		public ElredorToolBarFloater(ToolStrip tb, UserControl tbParent)
		{
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.InitializeComponent();

			this.toolBarOwner = tbParent;
			this.toolBar = tb;

			mainPanel.Controls.Add(toolBar);
			tbParent.Controls.Remove(toolBar);
			// tbParent must be an ElredorRichTextBox or the cast throws.
			toolBar.Width = ((ElredorRichTextBox)tbParent).ToolBarWidth;
			toolBar.RenderMode = ToolStripRenderMode.Professional;
			toolBar.Renderer = ElredorRichTextBox.Renderer;
			this.ClientSize = new Size(toolBar.Width + 5, toolBar.Height + titleBar.Height + 6);
			toolBar.Dock = DockStyle.Bottom;
			toolBar.Visible = true;
			controlBorderPen = new Pen(new SolidBrush(SystemColors.ControlDarkDark), 2.0f);
			titleBar.MouseDown += new MouseEventHandler(MouseDownHandler);
			titleBar.MouseUp += new MouseEventHandler(MouseUpHandler);
			titleBar.MouseMove += new MouseEventHandler(this.titleBar_MouseMove);
			titleBar.MouseLeave += new System.EventHandler(this.titleBar_MouseLeave);
			MouseMoveHandler = new MouseEventHandler(MoveForm);
		}

		private void InitializeComponent()
		{
			this.mainPanel = new Panel();
			this.titleBar = new Panel();
			this.mainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.BackColor = SystemColors.Control;
			this.mainPanel.Controls.Add(this.titleBar);
			this.mainPanel.Dock = DockStyle.Fill;
			this.mainPanel.ForeColor = Color.Transparent;
			this.mainPanel.Location = new Point(0, 0);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Padding = new Padding(2);
			this.mainPanel.Size = new Size(496, 50);
			this.mainPanel.TabIndex = 0;
			this.mainPanel.Paint += new PaintEventHandler(this.mainPanel_Paint);
			// 
			// titleBar
			// 
			this.titleBar.BackColor = SystemColors.ControlDark;
			this.titleBar.Dock = DockStyle.Top;
			this.titleBar.ForeColor = SystemColors.Control;
			this.titleBar.Location = new Point(2, 2);
			this.titleBar.Name = "titleBar";
			this.titleBar.Size = new Size(492, 15);
			this.titleBar.TabIndex = 0;
			this.titleBar.Paint += new PaintEventHandler(this.titleBar_Paint);
			// 
			// ElredorToolBarFloater
			// 
			this.BackColor = SystemColors.ControlLight;
			this.Controls.Add(this.mainPanel);
			this.DoubleBuffered = true;
			this.ForeColor = SystemColors.ControlLight;
			this.Location = new Point(150, 400);
			this.Name = "ElredorToolBarFloater";
			this.Size = new Size(496, 50);
			this.mainPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region Event Handlers

		private void MoveForm(object sender, MouseEventArgs e)
		{
			// The drag delta is added to the current location, e.g. Location (100,50), press at
			// (30,5) and move to (40,8) give (110,53).
			int x = this.Location.X + (e.X - this.mouseDownX);
			int y = this.Location.Y + (e.Y - this.mouseDownY);

			Point p = new Point(x, y);

			p = this.PointToScreen(p);

			// Two 10x10 probes are placed at the left edge and 20 pixels from the right edge; the
			// move is accepted if either lies inside the parent's client area, so one end may
			// leave it.
			Rectangle rectMove = new Rectangle(p, new Size(10, 10));

			p.Offset(this.Width - 20, 0);
			Rectangle rectClose = new Rectangle(p, new Size(10, 10));

			// condition to avoid the control from moving out 
			// of the parent client rect.
			if (this.Parent != null)
			{
				Rectangle r = this.Parent.ClientRectangle;

				Point newP = this.PointToScreen(r.Location);

				r = new Rectangle(newP, r.Size);

				if (r.Contains(rectMove) || r.Contains(rectClose))
				{
					this.Location = new Point(x, y);
				}
			}
		}

		private void titleBar_Paint(object sender, PaintEventArgs e)
		{
			DrawButton(this.titleBar.ClientRectangle, e.Graphics, SystemColors.ControlDark, SystemColors.ControlLightLight, false);
		}

		private void DrawButton(Rectangle clipRect, Graphics g, Color fillColor, Color lineColor, bool drawBorder)
		{
			// take care of the size of the button
			int sizebutton = 15;
			int l = 15;
			int posx = this.titleBar.Left + this.titleBar.Width - sizebutton;
			int posy = this.titleBar.Top;

			// Only a real clip rectangle (from Paint) recomputes rectCloser at the right end of
			// the title bar, e.g. width 492 gives x 477 to 492. Hover calls pass Rectangle.Empty
			// and redraw at the last bounds.
			if (!clipRect.Equals(Rectangle.Empty))
			{
				posx = clipRect.Left + clipRect.Width - sizebutton;
				posy = clipRect.Top;
				rectCloser = new Rectangle(new Point(posx, posy), new Size(sizebutton, l));
			}

			// Initialize the two color
			SolidBrush sbFILL = new SolidBrush(fillColor); // Fill in ButtonClear (for erasing)
			SolidBrush sbLINE = new SolidBrush(lineColor);  // to Draw the X

			// Draw the button
			g.FillRectangle(sbFILL, rectCloser);

			// set for anti aliazing. 
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			// Draw the X onyto the button
			// Draw Line \
			Pen crossPen = new Pen(sbLINE, 2);

			Point startPoint = new Point(rectCloser.Left + 4, rectCloser.Top + 4);
			Point endPoint = new Point(rectCloser.Left + rectCloser.Width - 4, rectCloser.Top + 4);
			Point startPoint1 = new Point(rectCloser.Left + rectCloser.Width - 4, rectCloser.Top + rectCloser.Height - 4);
			Point endPoint1 = new Point(rectCloser.Left + 4, rectCloser.Top + rectCloser.Height - 4);

			// The diagonals are inset 4 pixels: top-left to bottom-right, then top-right to
			// bottom-left.
			g.DrawLine(crossPen, startPoint, startPoint1);
			g.DrawLine(crossPen, endPoint, endPoint1);

			if (drawBorder)
			{
				Pen borderPen = new Pen(sbLINE, 1);
				// Shrinking by 1 keeps the 1-pixel outline inside the filled area.
				Rectangle r = new Rectangle(rectCloser.X, rectCloser.Y, rectCloser.Width - 1, rectCloser.Height - 1);
				g.DrawRectangle(borderPen, r);
			}
		}

		internal void AddToolBar(ToolStrip toolbar, bool bVisibility)
		{
			// The strip is detached from its owner before it is added here, so it has one parent.
			if (this.toolBarOwner != null && this.toolBarOwner.Controls.Contains(toolbar))
			{
				this.toolBarOwner.Controls.Remove(toolbar);
			}

			// The field and visibility are still set even when the strip is disposing and is not
			// added.
			if (!toolbar.Disposing)
			{
				this.mainPanel.Controls.Add(toolbar);
			}

			this.toolBar = toolbar;
			this.toolBar.Visible = bVisibility;
		}

		internal void Close()
		{
			if (toolBarOwner != null)
			{
				// The strip is returned to the owner before the field is cleared; the owner must
				// be an ElredorRichTextBox.
				toolBarOwner.Controls.Add(this.toolBar);
				((ElredorRichTextBox)toolBarOwner).ToolBarVisible = false;
			}
			this.mainPanel.Controls.Remove(this.toolBar);
			this.toolBar = null;
			this.Parent = null;
			Dispose();
		}

		internal void AdjustSize()
		{
			// The strip stays hidden while it is resized. The owner must be set, which only the
			// two-argument constructor does.
			toolBar.Visible = false;
			toolBar.Width = ((ElredorRichTextBox)toolBarOwner).ToolBarWidth;
			toolBar.Height = ((ElredorRichTextBox)toolBarOwner).ToolBarHeight;
			this.ClientSize = new Size(toolBar.Width + 5, toolBar.Height + titleBar.Height + 6);
			toolBar.Dock = DockStyle.Bottom;
			this.toolBar.Visible = true;
		}

		protected void OnToolBarClose()
		{
			if (this.ToolBarClose != null)
				this.ToolBarClose(this, EventArgs.Empty);
		}

		private void MouseDownHandler(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Point clickPoint = new Point(e.X, e.Y);

				// we should not allow to move
				// if the place we clicked matches with
				// that of the button
				if (rectCloser.Contains(clickPoint))
				{
					return;
				}

				// A new delegate with the same target and method compares equal, so this removes
				// the hover handler.
				this.titleBar.MouseMove -= new MouseEventHandler(this.titleBar_MouseMove);
				this.titleBar.MouseMove += this.MouseMoveHandler;
				mouseDownX = e.X;
				mouseDownY = e.Y;
			}
		}

		private void MouseUpHandler(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Point clickPoint = new Point(e.X, e.Y);

				if (rectCloser.Contains(clickPoint))
				{
					// The floater is closed and disposed before the event is raised.
					Close();
					this.OnToolBarClose();
					return;
				}

				// The drag ends, and the handler returns to hover highlighting.
				this.titleBar.MouseMove -= this.MouseMoveHandler;
				this.titleBar.MouseMove += new MouseEventHandler(this.titleBar_MouseMove);
			}
		}

		private void titleBar_MouseMove(object sender, MouseEventArgs e)
		{
			Point pt = new Point(e.X, e.Y);

			using (Graphics g = this.titleBar.CreateGraphics())
			{
				if (rectCloser.Equals(null))
				{
					return;
				}

				// Hovering over the X draws it highlighted with a border; elsewhere it uses the
				// plain title bar colors.
				if (rectCloser.Contains(pt))
				{
					DrawButton(Rectangle.Empty, g, Color.LightSteelBlue, Color.Black, true);
				}
				else
				{
					DrawButton(Rectangle.Empty, g, SystemColors.ControlDark, SystemColors.ControlLightLight, false);
				}
			}
		}

		private void titleBar_MouseLeave(object sender, System.EventArgs e)
		{
			using (Graphics g = this.titleBar.CreateGraphics())
			{
				// This repaints the plain button so no highlight stays after the pointer leaves.
				this.DrawButton(Rectangle.Empty, g, SystemColors.ControlDark, SystemColors.ControlLightLight, false);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
		}

		private void mainPanel_Paint(object sender, PaintEventArgs e)
		{
			// The 2-pixel border is drawn around the whole control's client area.
			e.Graphics.DrawRectangle(controlBorderPen, this.ClientRectangle);
		}

		#endregion

		#region IDisposable Members

		public new void Dispose()
		{
			// base.Dispose() calls Dispose(true) a second time; the disposed flag makes the pen
			// and components cleanup run only once.
			this.Dispose(true);
			base.Dispose();
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{ 
			if (!disposed)
			{
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
						components = null;
					}

					if (controlBorderPen != null)
						this.controlBorderPen.Dispose();

					// The flag is only set on the managed path, so a finalizer call (disposing
					// false) goes straight to the base.
					this.disposed = true;
				}
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
