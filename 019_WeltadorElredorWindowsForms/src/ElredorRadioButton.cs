/*
 * Radio button that can be made read-only, which blocks clicks from checking it, and that draws
 * itself with theme colors when a dark theme is active. ReadOnly, Updatable and the
 * ReadOnlyChanged event share one flag, with Updatable as its inverse. UseThemes gates both the
 * custom painting and the colors that SetTheme copies into BackColor and ForeColor. It also
 * exposes its text, name and parent to the framework interfaces it implements.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Explorer.Interfaces;

using Weltador.Elredor.Core;
using Weltador.Elredor.ThemeManager;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Summary description for ElredorRadioButton.
   /// </summary>
   [ToolboxItem(true),
   ToolboxBitmap(typeof(ElredorRadioButton), "ElredorRadioButton.gif")]
   public class ElredorRadioButton : RadioButton, IElredorUpdatable, IElredorFrameworkControl, IElredorThemeable
   {
      private System.ComponentModel.Container components = null;
      /// <summary>
      /// Backing flag for ReadOnly and, inverted, for Updatable.
      /// </summary>
      private bool readOnly = false;
      private bool autoHandleUpdatable = true;
      private bool useThemes = true;

      public ElredorRadioButton()
      {
         // This call is required by the Windows.Forms Form Designer.
         InitializeComponent();
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      protected override void OnClick(EventArgs e)
      {
         // Skipping the base handler keeps a read-only button from becoming checked by a click and
         // also suppresses its Click event.
         if (!this.ReadOnly)
         {
            base.OnClick(e);
         }
      }

      protected override void OnPaint(PaintEventArgs pevent)
      {
         // Any exception while painting is swallowed, so a failed paint leaves whatever was
         // already drawn instead of propagating to the message loop.
         try
         {
            // Custom drawing is used only for a text-only, normal-appearance button under a dark
            // theme, and only when the invalidated area is at least half the control's height. For
            // Height 20, a clip under 10 pixels falls back to the base painting.
            if (UseThemes
               && ElredorThemeManager.IsDarkTheme
               && pevent.ClipRectangle.Height >= (Height / 2)
               && Image == null
               && Appearance == System.Windows.Forms.Appearance.Normal)
            {

               Rectangle bounds = new Rectangle(0, 0, Bounds.Width, Bounds.Height);

               using (SolidBrush brush = new SolidBrush(ElredorThemedStyles.Common.Background))
                  pevent.Graphics.FillRectangle(brush, bounds);

               TextFormatFlags flags = TextFormatFlags.HidePrefix | TextFormatFlags.TextBoxControl | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.PreserveGraphicsTranslateTransform;

               // IsDarkTheme is already true inside this branch, so a disabled button always gets
               // DisabledLight.
               Color foreColor = Enabled ? ElredorThemedStyles.Common.Foreground : (ElredorThemeManager.IsDarkTheme ? ElredorThemedStyles.Common.DisabledLight : ElredorThemedStyles.Common.Disabled);

               Rectangle textBounds = bounds;
               // Text starts Scale(16) pixels in, leaving room for the circle drawn to its left.
               textBounds.X += ElredorDPIUtilities.Scale(16);

               int buttSize = ElredorDPIUtilities.Scale(6);
               int buttX = bounds.X + ElredorDPIUtilities.Scale(6);
               // The circle is centred Scale(6) from the left edge and at half the height. With r
               // = Scale(6), it fills a 2r square from buttX - r to buttX + r, so it touches the
               // left edge.
               int buttY = bounds.Y + (bounds.Height / 2);

               using (Pen pen = new Pen(foreColor))
               {
                  pevent.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                  pevent.Graphics.DrawEllipse(pen, buttX - buttSize, buttY - buttSize, buttSize + buttSize, buttSize + buttSize);
               }

               if (Checked)
               {
                  // The checked dot reuses the same centre with half the radius, Scale(3).
                  buttSize = ElredorDPIUtilities.Scale(3);

                  using (SolidBrush brush = new SolidBrush(foreColor))
                     pevent.Graphics.FillEllipse(brush, buttX - buttSize, buttY - buttSize, buttSize + buttSize, buttSize + buttSize);
               }

               TextRenderer.DrawText(pevent.Graphics, Text, Font, textBounds, foreColor, flags);
            }
            else
               base.OnPaint(pevent);
         }
         catch (Exception)
         {
         }
      }

      #region Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
      }
      #endregion

      public event EventHandler ReadOnlyChanged;

      [Category("Behavior"),
      Description("Indicates whether the radio button is read-only."),
      RefreshProperties(RefreshProperties.All),
      DefaultValue(false)]
      public bool ReadOnly
      {
         get
         {
            return readOnly;
         }
         set
         {
            // The event fires only on a real change, so setting the same value twice raises it
            // once.
            if (readOnly != value)
            {
               readOnly = value;
               OnReadOnlyChanged(EventArgs.Empty);
            }
         }
      }

      [Category("Appearance"),
      Description("Specifies whether the theming should  be used with this control."),
      DefaultValue(true)]
      public bool UseThemes
      {
         get
         {
            return useThemes;
         }
         set
         {
            if (useThemes != value)
            {
               useThemes = value;
               // Turning theming off leaves the current theme colors in place, since
               // SetThemeVariables only assigns them while the flag is true.
               SetTheme();
            }
         }
      }

      protected virtual void OnReadOnlyChanged(EventArgs e)
      {
         if (ReadOnlyChanged != null)
            ReadOnlyChanged(this, e);
      }

      [Category("Behavior"),
      Description("Determines whether the control is updatable or not."),
      RefreshProperties(RefreshProperties.All),
      DefaultValue(true),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public bool Updatable
      {
         get
         {
            return !ReadOnly;
         }
         set
         {
            // ReadOnly equal to value means Updatable currently differs from it. For example,
            // setting Updatable to false on an editable button sets ReadOnly to true and raises
            // ReadOnlyChanged.
            if (ReadOnly == value)
            {
               ReadOnly = !value;
            }
         }
      }
      [Category("Behavior"),
      Description("Determines whether the updatable state of the control is automatically handled or not.\r\n" +
      "Note that this is only valid when the control is data bound."),
      DefaultValue(true)]
      public bool AutoHandleUpdatable
      {
         get
         {
            return autoHandleUpdatable;
         }
         set
         {
            if (value != autoHandleUpdatable)
            {
               autoHandleUpdatable = value;
            }
         }
      }

      public string DisplayText
      {
         get
         {
            return Text;
         }
      }

      public string WhatsThisControlId
      {
         get
         {
            return Name;
         }
      }

      [Browsable(false)]
      public ElredorControlInfo Info
      {
         get
         {
            return null;
         }
      }

      public void SetTheme()
      {
         // Does nothing in the designer; at run time it applies the theme colors.
         if (!DesignMode)
         {
            SetThemeVariables();
         }
      }

      private void SetThemeVariables()
      {
         // Layout is suspended around the two color assignments and resumed without forcing an
         // immediate layout pass.
         SuspendLayout();

         if (useThemes)
         {
            BackColor = ElredorThemedStyles.Common.Background;
            ForeColor = ElredorThemedStyles.Common.Foreground;
         }

         ResumeLayout(false);
      }

      Control IElredorFrameworkControl.Parent
      {
         get
         {
            return Parent;
         }
      }
   }
}
