/*
 * ElredorCheckBox is a check box that can be made read-only and follows the Elredor theme. A click
 * is ignored while ReadOnly is set. Updatable is the inverse view of ReadOnly and goes through its
 * setter, so ReadOnlyChanged fires either way. With themes on and the dark theme active, painting
 * is done here instead of by the base control. Changing UseThemes calls SetTheme, which copies the
 * theme's background and foreground colors onto the control, except in the designer.
 */
namespace Weltador.Elredor.Windows.Forms
{
   using System;
   using System.ComponentModel;
   using System.Windows.Forms;
   using System.Drawing;
   using System.Drawing.Drawing2D;

   using Weltador.Elredor.Core;
   using Weltador.Elredor.ThemeManager;
   using Weltador.Elredor.Windows.Forms.Interfaces;
   using Weltador.Elredor.Explorer.Interfaces;

   /// <summary>
   ///		A more advanced CheckBox control with extended features.
   /// </summary>
   public class ElredorCheckBox : System.Windows.Forms.CheckBox, IElredorUpdatable, IElredorFrameworkControl, IElredorThemeable
	{
      private System.ComponentModel.Container components = null;	
      private bool readOnly = false;
      private bool autoHandleUpdatable = true;
      private bool useThemes = true;

      public event System.EventHandler ReadOnlyChanged;

      public ElredorCheckBox()
      {
         InitializeComponent();
      }

      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if( components != null )
               components.Dispose();
         }
         base.Dispose( disposing );
      }


      /// <summary>
      /// Suppressing the base call stops the Checked toggle and the Click event that a click would
      /// otherwise produce while ReadOnly is set.
      /// </summary>
      protected override void OnClick(EventArgs e)
      {
         if (!ReadOnly)
            base.OnClick(e);
      }

      protected override void OnPaint(PaintEventArgs pevent)
      {
         // Any exception thrown while painting is caught and dropped, so whatever was already
         // drawn stays as it is.
         try
         {
            // Custom drawing needs five things: themes on, the dark theme, an invalidated area at
            // least half the control's height, no Image, and the normal (non-button) appearance;
            // otherwise the base paint runs. For example, a 20-pixel-high control with a 6-pixel
            // clip goes to the base paint.
            if (UseThemes && ElredorThemeManager.IsDarkTheme &&
               ((pevent.ClipRectangle.Height >= Height / 2) && Image == null && Appearance == Appearance.Normal))
            {
               Rectangle rect = new Rectangle(0, 0, Bounds.Width, Bounds.Height);

               using (SolidBrush background = new SolidBrush(ElredorThemedStyles.Common.Background))
                  pevent.Graphics.FillRectangle(background, pevent.ClipRectangle);

               // Center the string vertically, word-wrap and simplify the printing for the dark WELTADOR PB Theme
               TextFormatFlags format = TextFormatFlags.HidePrefix | TextFormatFlags.TextBoxControl | TextFormatFlags.VerticalCenter | 
                                                               TextFormatFlags.WordBreak | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.PreserveGraphicsTranslateTransform;

               // Define the text color depending on the Enabled state
               Color textColor = Enabled ? ElredorThemedStyles.Common.Foreground : ElredorThemeManager.IsDarkTheme ? ElredorThemedStyles.Common.DisabledLight : ElredorThemedStyles.Common.Disabled;

               // Define the text area
               Rectangle textBounds = rect;
               // Text begins Scale(15) from the left, which leaves room for the box, since the box
               // reaches at most Scale(12).
               textBounds.X += ElredorDPIUtilities.Scale(15);

               // Define the box metrics
               int size = ElredorDPIUtilities.Scale(6);
               // size is half the box's side, and the box is centred on (left, middle). If Scale
               // returns its argument unchanged, a 20-high control gets a 12-pixel box spanning x
               // 0 to 12 and y 4 to 16.
               int left = rect.X + ElredorDPIUtilities.Scale(6);
               int middle = rect.Y + rect.Height / 2;

               using (Pen pen = new Pen(textColor))
               {
                  pevent.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                  // Draw the checkbox
                  Rectangle r = new Rectangle(left - size, middle - size, size + size, size + size);
                  pevent.Graphics.DrawRectangle(pen, r);

                  // Draw a check mark in the checkbox if it's checked
                  if (Checked)
                  {
                     // The tick is drawn as two 2-pixel strokes with the same pen. The first runs
                     // from the middle of the left side down toward the bottom centre, and the
                     // second runs up toward the top right.
                     pen.Width = 2.0F;
                     int padding = 1;
                     pevent.Graphics.DrawLine(pen, r.X + pen.Width, r.Y + size, r.X + size - padding, r.Bottom - pen.Width - 2 * padding);
                     pevent.Graphics.DrawLine(pen, r.X + size - 2 * padding, r.Bottom - pen.Width - padding, r.Width - 2 * padding, r.Top + padding + pen.Width);
                  }
               }

               TextRenderer.DrawText(pevent.Graphics, Text, Font, textBounds, textColor, format);
            }
            else
               base.OnPaint(pevent);
         }
         catch (System.Exception)
         {;}
      }

    

		private void InitializeComponent()
		{
			// ElredorCheckBox
		}

      /// <summary> Indicates whether the check box is read-only</summary>
      [Category("Behavior")]
      [Description("Indicates whether the check box is read-only.")]
      [DefaultValue(false)]
      [RefreshPropertiesAttribute(RefreshProperties.All)]
      public bool ReadOnly
      {
         get { return readOnly; }

         set 
         {
            // The event is raised only on a real change, so setting the same value twice raises
            // nothing.
            if (readOnly != value)
            {
               readOnly = value;
               OnReadOnlyChanged(EventArgs.Empty);
            }
         }
      }

      protected virtual void OnReadOnlyChanged(EventArgs e)
      {
         if (ReadOnlyChanged != null)
            ReadOnlyChanged(this, e);
      }

      /// <summary>
      /// Colors are only ever set, never restored, so turning UseThemes off keeps the last themed
      /// colors.
      /// </summary>
      private void SetThemeVariables()
      {
         SuspendLayout();
         if (UseThemes)
         {
            BackColor = ElredorThemedStyles.Common.Background;
            ForeColor = ElredorThemedStyles.Common.Foreground;
         }
         ResumeLayout(false);
      }

      #region IElredorDisplayTermControl Members


      /// <summary>
      /// The designer finds Reset and ShouldSerialize methods by name for a property called TermID.
      /// Returning false keeps that value out of generated code.
      /// </summary>
      private void ResetTermID()
      {
      }

      private bool ShouldSerializeTermID()
      {
         return false;
      }



      private void ResetTermUsageID()
      {
      }

      private bool ShouldSerializeTermUsageID()
      {
         return false;
      }

   
      #endregion
      #region IElredorUpdatable

      /// <summary>
      /// This property is hidden from serialization because it only mirrors ReadOnly, which is
      /// serialized itself.
      /// </summary>
      [RefreshProperties(RefreshProperties.All)]
      [Category("Behavior")]
      [Description("Determines whether the controls is updatable or not.")]
      [DefaultValue(true)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public bool Updatable
      {
         get
         {
            return this.ReadOnly == false;
         }

         set
         {
            // Equal values mean the state differs, so ReadOnly flips. For example, setting
            // Updatable to true while ReadOnly is true sets ReadOnly to false, and setting it to
            // true while ReadOnly is already false does nothing.
            if( this.ReadOnly == value)
               this.ReadOnly = !value;
         }
      }


      [Category("Behavior")]
      [DefaultValue(true)]
      [Description("Determines whether the updatable state of the control is automatically handled or not.\r\n" +
         "Note that this is only valid when the control is data bound.")]
      public bool AutoHandleUpdatable
      {
         get
         {
            return this.autoHandleUpdatable;
         }

         set
         {
            if (value != this.autoHandleUpdatable)
            {
               // The value is only stored here and nothing in this class reads it.
               this.autoHandleUpdatable = value;
            }
         }

      }

      #endregion

      /// <summary> Gets the Text property of this checkbox.</summary>
      public string DisplayText
      {
         get
         {
            return this.Text;
         }
      }

      /// <summary> Gets the name of the instance of any Forms control.</summary>
      public string WhatsThisControlId
      {
         get
         {
            return this.Name;
         }
      }

      /// <summary> Gets the information about this control.</summary>
      [Browsable(false)]
      public ElredorControlInfo Info
      {
         get { return null; }
      }

      /// <summary> Gets/Sets whether theming is used with this control.</summary>
      [Category("Appearance")]
      [Description("Specifies whether the theming should  be used with this control.")]
      [DefaultValue(true)]
      public bool UseThemes
      {
         get
         {
            return this.useThemes;
         }

         set
         {
            if (this.useThemes != value)
            {
               this.useThemes = value;
               SetTheme();
            }
         }
      }

      public void SetTheme()
      {
         // Skipping this in design mode keeps theme colors from being written into the designer's
         // properties.
         if (!this.DesignMode)
         {
            this.SetThemeVariables();
         }
      }

      #region IElredorFrameworkControl Members

      /// <summary>
      /// This is an explicit interface implementation that hands back the standard Control.Parent.
      /// </summary>
      System.Windows.Forms.Control IElredorFrameworkControl.Parent
      {
         get
         {
            return this.Parent;
         }
      }
      #endregion
   }
}
