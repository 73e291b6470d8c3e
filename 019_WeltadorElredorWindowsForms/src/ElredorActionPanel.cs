using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
	/// <summary>
	/// Panel with a themed header showing a title.
	/// </summary>
	public class ElredorActionPanel : ElredorPanel, IElredorThemeable
	{
		private ElredorPanel elredorPanelHeader;
		private ElredorLabel elredorLabelHeaderText;
		private System.ComponentModel.Container components = null;

		private bool useThemes = true;

		/// <summary>
		/// Initializes a new instance of the ElredorActionPanel class.
		/// </summary>
		public ElredorActionPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// To be sure that the control grows in a proper direction
			Anchor = AnchorStyles.Top | AnchorStyles.Right;

			// Each child added is moved to the front of the z-order, so it is drawn above controls
			// added earlier.
			ControlAdded += new ControlEventHandler(ElredorActionPanel_ControlAdded);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Specifies whether the themes should be used
		/// </summary>
		[Description("Specifies whether the themes should be used")]
		[DefaultValue(true)]
		[Category("Behavior")]
		public bool UseThemes
		{
			// Only read when a theme is applied; changing it does not restore or reapply any
			// colors.
			get
			{
				return useThemes;
			}
			set
			{
				useThemes = value;
			}
		}

		/// <summary>
		/// Specifies the background color of the header.
		/// </summary>
		[ThemeManager.Themeable]
		[Category("Appearance")]
		[DefaultValue(typeof(Color), "239, 239, 239")]
		[Description("Specifies the background color of the header.")]
		public Color HeaderBackColor
		{
			// The header properties pass straight through to the header panel, so the panel alone
			// holds their values.
			get
			{
				return elredorPanelHeader.BackColor;
			}
			set
			{
				elredorPanelHeader.BackColor = value;
			}
		}
		
		/// <summary>
		/// Specifies the foreground color of the header.
		/// </summary>
		[ThemeManager.Themeable]
		[Description("Specifies the foreground color of the header.")]
		[DefaultValue(typeof(Color), "MidnightBlue")]
		[Category("Appearance")]
		public Color HeaderForeColor
		{
			get
			{
				return elredorPanelHeader.ForeColor;
			}
			set
			{
				elredorPanelHeader.ForeColor = value;
			}
		}

		/// <summary>
		/// Specifies the font of the control.
		/// </summary>
		[Description("Specifies the font of the control.")]
		[DefaultValue(typeof(Font), "Tahoma, 8pt, style=Bold")]
		[Category("Appearance")]
		[ThemeManager.Themeable]
		public Font HeaderFont
		{
			get
			{
				return elredorPanelHeader.Font;
			}
			set
			{
				elredorPanelHeader.Font = value;
			}
		}

		/// <summary>
		/// Specifies the title of the action panel.
		/// </summary>
		[Category("Appearance")]
		[Description("Specifies the title of the action panel.")]
		[Localizable(true)]
		public string Title
		{
			// The title lives in the header label; setting it changes the label's text only.
			get
			{
				return elredorLabelHeaderText.Text;
			}
			set
			{
				elredorLabelHeaderText.Text = value;
			}
		}

		/// <summary>
		/// Themed values are read only outside the designer and only when UseThemes is on;
		/// otherwise the current colors and fonts stay.
		/// </summary>
		private void SetThemeVariables()
		{
			if (!this.DesignMode && useThemes)
			{
				BackColor = ElredorThemeManager.GetColor("ElredorActionPanel", "BackColor", ElredorThemedStyles.Common.Background);
				ForeColor = ElredorThemeManager.GetColor("ElredorActionPanel", "ForeColor", ElredorThemedStyles.Common.Foreground);
				// Each lookup passes a fallback that matches the default used by the designer
				// setup.
				Font = ElredorThemeManager.GetFont("ElredorActionPanel", "Font", new Font("Microsoft Sans Serif", 8));
				HeaderBackColor = ElredorThemeManager.GetColor("ElredorActionPanel", "HeaderBackColor", ElredorThemedStyles.DataGrid.ColumnHeaderBackground);
				HeaderForeColor = ElredorThemeManager.GetColor("ElredorActionPanel", "HeaderForeColor", ElredorThemedStyles.DataGrid.HeaderForeground);
				HeaderFont = ElredorThemeManager.GetFont("ElredorActionPanel", "HeaderFont", new System.Drawing.Font("Tahoma", (float) 8, System.Drawing.FontStyle.Bold)) ;
			}
		}

		/// <summary>
		/// Specifies the background color.
		/// </summary>
		[ThemeManager.Themeable]
		[Category("Appearance")]
		[DefaultValue(typeof(Color), "White")]
		[Description("Specifies the background color.")]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}

		/// <summary>
		/// Specifies the Foreground color.
		/// </summary>
		[DefaultValue(typeof(Color), "Black")]
		[Description("Specifies the Foreground color.")]
		[Category("Appearance")]
		[ThemeManager.Themeable]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}

		/// <summary>
		/// Specifies the font of the control.
		/// </summary>
		[ThemeManager.Themeable]
		[Category("Appearance")]
		[DefaultValue(typeof(Font), "Microsoft Sans Serif, 8pt")]
		[Description("Specifies the font of the control.")]
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}


		/// <summary>
		/// Raises the HandleCreated event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnHandleCreated(EventArgs e)
		{
			// Themes are applied only at run time, after the handle exists, so the designer keeps
			// the designer-set values.
			base.OnHandleCreated(e);

			//Applying Themes
			if (!this.DesignMode)
			{
				// The theme manager applies the theme to this panel.
				Weltador.Elredor.ThemeManager.ElredorThemeManager.ApplyThemeOnControl(this);
			}
		}

		/// <summary>
		/// Keeps the width at 200 pixels and the height at no less than 24 pixels.
		/// </summary>
		/// <param name="x">The new left property value of the control.</param>
		/// <param name="y">The new top property value of the control.</param>
		/// <param name="width">The new width property value of the control.</param>
		/// <param name="height">The new height property value of the control.</param>
		/// <param name="specified">A bitwise combination of the <see cref="T:System.Windows.Forms.BoundsSpecified"></see> values specifying which bounds are changed.</param>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// Width is always forced to 200 whatever the caller asks, and height is raised to at
			// least 24, the header height; a request of 300x10 gives 200x24.
			base.SetBoundsCore (x, y, 200, System.Math.Max(height, 24), specified);
		}

		private void ElredorActionPanel_ControlAdded(object sender, ControlEventArgs e)
		{
			e.Control.BringToFront();
		}

		#region Private Methods
		private void InitializeComponent()
		{
			this.elredorPanelHeader = new ElredorPanel();
			this.elredorLabelHeaderText = new ElredorLabel();
			this.elredorPanelHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// elredorPanelHeader
			// 
			this.elredorPanelHeader.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.elredorPanelHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(239)));
			this.elredorPanelHeader.Controls.Add(this.elredorLabelHeaderText);
			this.elredorPanelHeader.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.elredorPanelHeader.ForeColor = System.Drawing.Color.MidnightBlue;
			this.elredorPanelHeader.Location = new System.Drawing.Point(0, 0);
			this.elredorPanelHeader.Name = "elredorPanelHeader";
			this.elredorPanelHeader.Size = new System.Drawing.Size(200, 24);
			this.elredorPanelHeader.TabIndex = 0;
			// 
			// elredorLabelHeaderText
			// 
			this.elredorLabelHeaderText.Location = new System.Drawing.Point(5, 5);
			this.elredorLabelHeaderText.Name = "elredorLabelHeaderText";
			this.elredorLabelHeaderText.Size = new System.Drawing.Size(180, 16);
			this.elredorLabelHeaderText.TabIndex = 0;
			this.elredorLabelHeaderText.Text = "Action Panel Title";
			// 
			// ElredorActionPanel
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.elredorPanelHeader);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "ElredorActionPanel";
			this.Size = new System.Drawing.Size(200, 224);
			this.elredorPanelHeader.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	#endregion

	#region IElredorThemableControl Members

		/// <summary>
		/// Sets the theme.
		/// </summary>
		public override void SetTheme()
		{
			// Replaces the base panel's plain background and foreground with the full themed set,
			// header included.
			SetThemeVariables();
		}

		#endregion

    }

}
