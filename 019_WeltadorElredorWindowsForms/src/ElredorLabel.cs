using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

using Weltador.Elredor.Core;
using Weltador.Elredor.ThemeManager;

namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Summary description for ElredorLabel.
  /// </summary>
  [ToolboxBitmap(typeof(ElredorLabel), "ElredorLabel.gif")]
	[ToolboxItem(true)]
	public class ElredorLabel : System.Windows.Forms.Label, Interfaces.IElredorUpdatable, Interfaces.IElredorThemeable
  {
    private System.ComponentModel.Container components;

    private Control ownerControl;
    private bool useCustomPaint = false;
    private bool autoHandleUpdatable = true;
    private string format = "";
    private bool useThemes = true;
    //---------------------------------------------------------------------------
    //-------------------------------------------------------- Constructors + Inits
    //---------------------------------------------------------------------------
    public ElredorLabel()
    {

      // This call is required by the Windows.Forms Designer.
      this.InitializeComponent();
    }
    //---------------------------------------------------------------------------
    //------------------------------------------ Inherited From System.Windows.Forms.Label
    //---------------------------------------------------------------------------
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    protected override void OnPaint(PaintEventArgs pevent)
    {
      try
      {
        // Enabled labels always use the standard painting; the custom path only handles disabled
        // text.
        if (this.Enabled)
        {
          base.OnPaint(pevent);
          return;
        }

        // Custom painting needs it switched on, themes on and a dark theme active. A clip
        // rectangle shorter than half the label falls back to the standard painting, because the
        // text is laid out against the full label bounds.
        if (!this.UseCustomPaint || !this.UseThemes || !ElredorThemeManager.IsDarkTheme || pevent.ClipRectangle.Height < this.Height / 2)
        {
          base.OnPaint(pevent);
          return;
        }
        TextFormatFlags flags = TextFormatFlags.HidePrefix | TextFormatFlags.WordBreak | TextFormatFlags.WordEllipsis | 
            TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.PreserveGraphicsTranslateTransform;

        // The box starts at the clip origin but takes the whole label size, so the text wraps and
        // aligns as it would over the full label.
        Rectangle bounds = new Rectangle(pevent.ClipRectangle.X, pevent.ClipRectangle.Y, this.Bounds.Width, this.Bounds.Height);

        if (Weltador.Elredor.Core.ElredorRightToLeftUtilities.IsRightToLeft)
        {
          // The right-to-left setting comes from the application-wide flag, not from this
          // control's RightToLeft property.
          flags |= TextFormatFlags.RightToLeft;
        }
        // TopLeft has no case, because it matches the default flags of top and left.
        switch (this.TextAlign)
        {
          case ContentAlignment.BottomCenter:
            flags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
            break;
          case ContentAlignment.BottomLeft:
            flags |= TextFormatFlags.Bottom;
            break;
          case ContentAlignment.BottomRight:
            flags |= TextFormatFlags.Bottom | TextFormatFlags.Right;
            break;
          case ContentAlignment.MiddleCenter:
            flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            break;
          case ContentAlignment.MiddleLeft:
            flags |= TextFormatFlags.VerticalCenter;
            break;
          case ContentAlignment.MiddleRight:
            flags |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
            break;
          case ContentAlignment.TopCenter:
            flags |= TextFormatFlags.HorizontalCenter;
            break;
          case ContentAlignment.TopRight:
            flags |= TextFormatFlags.Right;
            break;
        }

        // The background is filled first so the lighter disabled text is not drawn over stale
        // pixels.
        using (SolidBrush sb = new SolidBrush(ElredorThemedStyles.Common.Background))
        {
          pevent.Graphics.FillRectangle(sb, bounds);
        }

        Rectangle drawingBounds = bounds;
        // The themed light disabled colour replaces the default disabled look, which is hard to
        // read on a dark background.
        TextRenderer.DrawText(pevent.Graphics, this.Text, this.Font, drawingBounds, ElredorThemedStyles.Common.DisabledLight, flags);

      }
      catch (Exception)
      {
      }
    }

    [Description("Gets a Format.")]
    [DefaultValue("")]
    [Category("Data")]
    public string Format
    {
      get { return format; }
      set { format = value; }
    }
    [DefaultValue(false)]
    public override bool AutoSize
    {
      get
      {
        return base.AutoSize;
      }
      set
      {
        base.AutoSize = value;
      }
    }
    public bool IsFieldLabel
    {
      get
      {
        // A label counts as a field label only while it has an owner control.
        return this.ownerControl != null;
      }
    }

    public bool UseCustomPaint
    {
      get
      {
        return this.useCustomPaint;
      }
      set
      {
        this.useCustomPaint = value;
      }
    }

    [DefaultValue(null)]
    [RefreshProperties(RefreshProperties.Repaint)]
    public Control OwnerControl
    {
      get
      {
        return this.ownerControl;
      }
      set
      {
        // The connected label is set again even when the owner is unchanged.
        if (this.ownerControl != value)
        {
          this.ownerControl = value;
        }

        // Connected controls receive a back-reference to this label; other controls are stored
        // without one.
        if (this.ownerControl is IElredorLabelConnectedControl)
          (this.ownerControl as IElredorLabelConnectedControl).ConnectedLabel = this;
      }
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // ElredorLabel
      // 
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.ResumeLayout(false);
    }


    //---------------------------------------------------------------------------
    //------------------------------------ Inherited From IElredorUpdatable interface
    //---------------------------------------------------------------------------
    [Browsable( false )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public bool AutoHandleUpdatable
    {
      get
      {
        return this.autoHandleUpdatable;
      }
      set
      {
        this.autoHandleUpdatable = value;
      }
    }
    [Browsable( false )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public bool Updatable
    {
      get
      {
        // The label is always reported as not updatable, and assignments are ignored.
        return false;
      }
      set
      {
      }
    }
    [DefaultValue(true)]
    [Category("Appearance")]
    [Description("Specifies whether the theming should  be used with this control.")]
    public bool UseThemes
    {
      get { return useThemes; }
      set
      {
        if (useThemes != value)
        {
          this.useThemes = value;
          this.SetTheme();
        }
      }
    }

    public void SetTheme()
    {
      // Theme colours are not applied in the designer, so designed colours stay as set.
      if (!DesignMode)
        this.SetThemeVariables();
    }
    //---------------------------------------------------------------------------
    //------------------------------------------------------------- Private Methods
    //---------------------------------------------------------------------------
    private void SetThemeVariables()
    {
      this.SuspendLayout();
      if (this.useThemes)
      {
        // Transparent back colour is skipped for the System flat style.
        if (this.FlatStyle != FlatStyle.System)
          this.BackColor = ElredorThemedStyles.Common.Transparent;
        this.ForeColor = ElredorThemedStyles.Common.Foreground;
      }
      this.ResumeLayout(false);
    }
  }
}
