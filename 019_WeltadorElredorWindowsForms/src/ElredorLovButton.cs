using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{	
	/// <summary>
	/// Lookup button that paints its own face: a themed push button when visual styles are
	/// available, otherwise a flat bordered box, with a drop-down triangle or a row of pop-up dots
	/// on top.
	/// </summary>
	[ToolboxItem(false)]
   public class ElredorLovButton : UserControl
	{
		/// <summary>
		/// Specifies the style of a LOV button in the UI.
		/// </summary>
		public enum ButtonLovStyle
		{
			/// <summary>
			/// LOV drop down list button style.
			/// </summary>
			DropDown,
			/// <summary>
			/// LOV pop up button style.
			/// </summary>
			PopUp
		}

		private ButtonLovStyle lovStyle;

		/// <summary>
		/// Specifies the appearance of a LOV button in the UI.
		/// </summary>
		public enum ButtonAppearance
		{
			/// <summary>
			/// Flat button.
			/// </summary>
			Flat,
			/// <summary>
			/// Button with 3D look.
			/// </summary>
			Fixed3D,
			/// <summary>
			/// The same as Fixed3D but with a System button to be used instead (Obsolete).
			/// </summary>
			System3D,
			/// <summary>
			/// Buttons are faded when not the default.
			/// </summary>
			SystemThemed,
            /// <summary>
            /// Gradiant button.
            /// </summary>
            Gradiant
		}

		private ButtonState state;
		private Control[] controls;

		private int distance = 1;
		private bool downDirection = true;
		/// <summary>
		/// -1 means no limit; then the full control height places the pop-up dots and the Gradiant
		/// appearance locks BackColor.
		/// </summary>
		private int maximumHeight = -1;
		/// <summary>
		/// The X offset shifts the icon left of the centre and the Y offset lifts the pop-up dots
		/// above the bottom edge.
		/// </summary>
		private Point offset = new Point(1,4);
		private ButtonAppearance appearance = ButtonAppearance.Fixed3D;
		private Color iconColor = Color.Black;
		/// <summary>
		/// One pen is shared by every paint call, and DrawPopUpIcon changes its colour and width
		/// each time; it is released in Dispose.
		/// </summary>
		private Pen pen = new Pen(Color.Black);

      public ElredorLovButton()
		{
            // UserPaint with AllPaintingInWmPaint and DoubleBuffer lets OnPaint draw the whole
            // face in one buffered pass; ResizeRedraw repaints after a resize so the centred icon
            // is recomputed.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            Name = "ElredorLovButton";
            Size = new System.Drawing.Size(88, 56);
            
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (pen != null)
				{
					pen.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets or sets a value indicating maximum height.
		/// </summary>
		[  Browsable(true), 
			DefaultValue(-1),
			Description("Gets or sets a value indicating maximum height.")
		]
		public int MaximumHeight
		{
			get
			{
				return maximumHeight;
			}

			set
			{
				maximumHeight = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating direction of dropdown icon in SystemThemed mode.
		/// </summary>
		[  DefaultValue(true), 
		Description("Gets or sets a value indicating direction of dropdown icon in SystemThemed mode.")
		]
		public bool DownDirection
		{
			get
			{
				return downDirection;
			}

			set
			{
				downDirection = value;
            this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating color of icon.
		/// </summary>
		[  Browsable(true),
		DefaultValue(typeof(Color), "Black"),
		Description("Gets or sets a value indicating color of icon.")
		]
		public Color IconColor
		{
			get
			{
				return iconColor;
			}

			set
			{
				iconColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the backcolor of the LOV button.
		/// </summary>
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{   
				// With no maximum height set, the Gradiant appearance ignores new back colours so
				// the transparent background it sets stays in place.
				if (maximumHeight == -1)
				{
					if (appearance != ButtonAppearance.Gradiant)
						base.BackColor = value;
				}
				else
					base.BackColor = value;
				this.Invalidate();
			}
      }

		/// <summary>
		/// Gets or sets a value indicating the appearance.
		/// </summary>
        [  Browsable(true),
		DefaultValue(typeof(ButtonAppearance), "Fixed3D"),
		Description("Gets or sets a value indicating appearance.")
		]
		public ButtonAppearance Appearance
		{
			get
			{
				return appearance;
			}

			set
			{
				appearance = value;
				// Sets the base colour directly, because the BackColor override blocks new colours
				// once the Gradiant appearance is stored.
				if (value == ButtonAppearance.Gradiant && maximumHeight == -1)
					base.BackColor = Color.Transparent;                 
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating lov style.
		/// </summary>
		[  Browsable(true),
		DefaultValue(typeof(ButtonLovStyle), "DropDown"),
		Description("Gets or sets a value indicating lov style.")
		]
		public ButtonLovStyle LovStyle
		{
			get
			{
				return lovStyle;
			}

			set
			{
				lovStyle = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating icon-offset from the Center,Bottom.
		/// </summary>
		[  Browsable(true),
		Description("Gets or sets a value indicating icon-offset from the Center,Bottom.")
		]
		public Point IconOffset
		{
			get
			{
				return offset;
			}

			set
			{
				offset = value;
            this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating distance between points.
		/// </summary>
		[  Browsable(true), 
		DefaultValue(1),
		Description("Gets or sets a value indicating distance between points.")
		]
		public int PointDistance
		{
			get
			{
					  return distance;
			}

			set
			{
				distance = value;
              this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating owner controls.
		/// </summary>
		[ DefaultValue(false),
		Description("Gets or sets a value indicating owner controls."),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public Control[] OwnerControls
		{
			get
			{
				return controls;
			}

			// The listed controls pass their mouse enter and leave on to this button, so the hot
			// state also shows while the pointer is over them.
			set
			{
				controls = value;

				if (controls != null && controls.Length > 0)
				{
					System.Reflection.EventInfo eventInfo = null;
					for (int i = 0; i < controls.Length; i++)
					{
						// The events are looked up by name, so a control type without them is
						// skipped rather than rejected.
						eventInfo = controls[i].GetType().GetEvent("MouseEnter");
						if (eventInfo != null)
						{
							// Removing before adding keeps exactly one handler per control when
							// the same controls are assigned more than once.
							eventInfo.RemoveEventHandler(controls[i], new EventHandler(control_MouseEnter));
							eventInfo.AddEventHandler(controls[i], new EventHandler(control_MouseEnter));
						}

						eventInfo = controls[i].GetType().GetEvent("MouseLeave");
						if (eventInfo != null)
						{
							eventInfo.RemoveEventHandler(controls[i], new EventHandler(control_MouseLeave));
							eventInfo.AddEventHandler(controls[i], new EventHandler(control_MouseLeave));
						}
					}
               this.Invalidate();
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			state = ButtonState.Pushed;
         this.Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			state = ButtonState.Normal;
         this.Invalidate();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			// Inactive is used here as the hover state; GetPushState maps it to Hot and DrawFlat
			// darkens the border for it.
			state = ButtonState.Inactive;
         this.Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			state = ButtonState.Normal;
         this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

         DrawSystemThemed(e.Graphics);
		}

      /// <summary>
      /// Lets a host paint this button onto its own Graphics and bounds, using the same path as a
      /// normal paint.
      /// </summary>
      protected internal void PaintButton(Graphics g, Rectangle bounds)
      {
         OnPaint(new PaintEventArgs(g, bounds));
      }

		private void control_MouseEnter(object sender, EventArgs e)
		{
			OnMouseEnter(e);
		}

		private void control_MouseLeave(object sender, EventArgs e)
		{
			OnMouseLeave(e);
		}

		/// <summary>
		/// Disabled wins over every mouse state; a state other than Inactive or Pushed maps to
		/// Normal.
		/// </summary>
		private System.Windows.Forms.VisualStyles.PushButtonState GetPushState(ButtonState state)
		{
			if (!Enabled)
			{
				return System.Windows.Forms.VisualStyles.PushButtonState.Disabled;
			}

			switch (state)
			{
				case ButtonState.Inactive:
					return System.Windows.Forms.VisualStyles.PushButtonState.Hot;
				case ButtonState.Pushed:
					return System.Windows.Forms.VisualStyles.PushButtonState.Pressed;
			}

			return System.Windows.Forms.VisualStyles.PushButtonState.Normal;
		}

		private void DrawSystemThemed(Graphics g)
		{
			if (System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsSupported)
			{
				g.Clear(BackColor);

				// The rectangle is one pixel larger than the control on each side, so the themed
				// button's outer edge falls just outside the visible area.
				ButtonRenderer.DrawButton(g, new Rectangle(-1, -1, Width + 2, Height + 2), GetPushState(state));

				switch(lovStyle)
				{
					case ButtonLovStyle.PopUp:
						DrawPopUpIcon(g);
						break;
					case ButtonLovStyle.DropDown:
						DrawDropDownIcon(g);
						break;
				}
			}
			else
			{
				DrawFlat(g);
			}
		}

		private void DrawFlat(Graphics g)
		{
			g.Clear(BackColor);
			Color foreColoR = ControlPaint.Dark(BackColor);
			if (Enabled)
			{
				switch(state)
				{
					case ButtonState.Inactive:
						foreColoR = ControlPaint.DarkDark(BackColor);
						break;
					case ButtonState.Pushed:
						foreColoR = ControlPaint.Light(BackColor);
						break;
				}
			}
			else
			{
				foreColoR = ControlPaint.LightLight(BackColor);
			}

			ControlPaint.DrawBorder(g, ClientRectangle, foreColoR, ButtonBorderStyle.Solid);

			switch(lovStyle)
			{
				case ButtonLovStyle.PopUp:
					DrawPopUpIcon(g);
					break;
				case ButtonLovStyle.DropDown:
					DrawDropDownIcon(g);
					break;
			}
		}

		private void DrawPopUpIcon(Graphics g)
		{
			// A maximum height smaller than the control places the dots against that height
			// instead. Example: Height 56 with MaximumHeight 20 gives 18, otherwise 54.
			int iconHeight = maximumHeight > -1 && maximumHeight < Height ? maximumHeight - 2 : Height - 2;

			int centerX = Width/2 - offset.X;
			int dotsY = iconHeight - offset.Y;
			// Three 2-pixel-wide dots are drawn around the centre, and the distance value widens
			// the gap between the outer two and the middle one. With distance 1, the dots run from
			// centre-2 to centre-3, centre to centre+1, and centre+3 to centre+4.
			int p1 = distance + 1;
			int p2 = distance + 2;
			int p3 = distance + 3;

			// The greyed colour is used only when disabled without visual styles; the themed
			// renderer already draws its own disabled face.
			if(!Enabled && !System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsSupported)
			{
				pen.Color = ControlPaint.Light(BackColor);
			}
			else 
			{
				pen.Color = iconColor;
			}			
			pen.Width = 2;
			g.DrawLine(pen, centerX - p1, dotsY, centerX - p2, dotsY);
			g.DrawLine(pen, centerX, dotsY, centerX + 1, dotsY);
			g.DrawLine(pen, centerX + p2, dotsY, centerX + p3, dotsY);
			// Puts the width back to 1 because the same pen is shared by other drawing.
			pen.Width = 1;
		}

		private void DrawDropDownIcon(Graphics g)
		{
			// Calculates visible center of the button - visible because
			// button has offset (2) on the left compared to the right side
			// because of shadow
			int horizontalCenteR = Width/2 - offset.X + 1;
			int verticalCenteR = Height/2 - 1;

			// The following points creates a downward pointing
			// triangle usin a 9x5 grid.

			Point[] points;

			// The last point repeats the first, which closes the triangle outline. Pointing down,
			// the width is about 7 pixels and the height 4; pointing up, about 9 pixels and 5.
			if(downDirection)
			{
			points = new Point[4]{new Point(horizontalCenteR - 3, verticalCenteR),
				new Point(horizontalCenteR, verticalCenteR + 4),
				new Point(horizontalCenteR + 4, verticalCenteR), 
				new Point(horizontalCenteR - 3, verticalCenteR)};
			}
			else
			{
				points = new Point[4]{new Point(horizontalCenteR, verticalCenteR - 2),
					new Point(horizontalCenteR - 4, verticalCenteR + 3),
					new Point(horizontalCenteR + 5, verticalCenteR + 3),
					new Point(horizontalCenteR, verticalCenteR - 2)};
			}

			Color colorUsed = Color.Empty;

			if(!Enabled && !System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsSupported)
			{				
				colorUsed = ControlPaint.Light(BackColor);
			}
			else
			{
				colorUsed = iconColor;
			}

			// A new brush is made on every paint because the colour depends on the enabled state
			// and the icon colour.
			SolidBrush brush = new SolidBrush(colorUsed);
         try
         {
            g.FillPolygon(brush, points);
         }
         finally
         {
            if (brush != null)
            {
               brush.Dispose();
            }
         }
      }

      private void btnThemed_Click(object sender, EventArgs e)
      {
         this.OnClick(e);
      }
   }
}
