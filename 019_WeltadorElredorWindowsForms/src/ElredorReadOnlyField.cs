/*
 * Shows text, or a formatted date, in a borderless, read-only text box that is skipped by tabbing
 * and takes its parent's background. While AutoSize is on, the height is pinned to that of a plain
 * TextBox with the same font. ResetHeight measures it and SetBoundsCore enforces it on every
 * bounds change, so changes to the font, to AutoSize or to the layout all re-measure. Assigning
 * DateTime stores the value and renders Text according to DateFormat. DateTimeIsNull is judged
 * from Text alone.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
   [ToolboxBitmap(typeof(ElredorReadOnlyField),"ElredorLabel.gif"),ToolboxItem(true)]
   public class ElredorReadOnlyField : System.Windows.Forms.TextBox, IElredorUpdatable
   {
      DateFormat dateFormat = DateFormat.Short;
      DateTime dateValue = DateTime.MinValue;
      bool autoHandleUpdatable = true;

      /// <summary>
      /// This AutoSize flag is kept apart from TextBox.AutoSize, which the constructor switches off
      /// so the base class does not size the control on its own.
      /// </summary>
      bool autoSize = true;
      /// <summary>
      /// This is the height enforced while autoSize is true. It stays 21 until ResetHeight measures
      /// the current font.
      /// </summary>
      int fixedHeight = 21;

      public ElredorReadOnlyField()
      {
         base.AutoSize = false;
         ReadOnly = true;
         TabStop = false;
         BorderStyle = BorderStyle.None;
      }   

      [
         Browsable(true),
         DefaultValue(true)
      ]
      public override bool AutoSize
      {
         get {return autoSize;}
         set 
         {
            autoSize = value;
            ResetHeight();
         }
      }

      protected override void InitLayout()
      {
         base.InitLayout();

         // Copying is skipped when the parent's colour is Transparent. Otherwise the field blends
         // into the parent's background.
         if (Parent != null && Parent.BackColor != Color.Transparent)
         {
            BackColor = Parent.BackColor;
         }

         ResetHeight();
      }

      protected override void SetBoundsCore(int x, int y, int width, int height, System.Windows.Forms.BoundsSpecified specified)
      {
         // Any requested height is replaced. For example, dragging the control to 40 pixels tall
         // in the designer snaps it back to fixedHeight.
         if (autoSize)
            height = fixedHeight;

         base.SetBoundsCore (x, y, width, height, specified);
      }

      [
         Category("Behavior"),
         Description("Gets or sets the font of the text displayed by the control.")
      ]
      public override Font Font
      {
         get {return base.Font;}
         set 
         {
            base.Font = value;
            ResetHeight();
         }
      }

      [
         Browsable(false),
         DefaultValue(false)
      ]
      public bool DateTimeIsNull
      {
         // Any non-empty Text counts as a present value, including text assigned directly rather
         // than through DateTime.
         get {return Text == null || Text.Length == 0;}
         // Assigning true clears the text and resets dateValue; false leaves the shown value.
         set
         {
            if (value)
            {
               Text = string.Empty;
               dateValue = DateTime.MinValue;
            }
         }
      }

      [
         Bindable(true),
         Browsable(false)
      ]
      public DateTime DateTime
      {
         get {return dateValue;}
         set 
         { 
            dateValue = value; 
            // DateFormat values not listed here fall through to the short date form, the same as
            // DateFormat.Short.
            switch (dateFormat)
            {
               case DateFormat.Long:
                  Text = value.ToLongDateString(); 
                  break;

               case DateFormat.Short:
                  Text = value.ToShortDateString(); 
                  break;

               case DateFormat.ShortDateTime:
                  Text = value.ToShortDateString() + " " + value.ToShortTimeString(); 
                  break;

               case DateFormat.LongDateTime:
                  Text = value.ToLongDateString() + " " + value.ToLongTimeString(); 
                  break;

               case DateFormat.ShortTime:
                  Text = value.ToShortTimeString(); 
                  break;

               case DateFormat.LongTime:
                  Text = value.ToLongTimeString(); 
                  break;

               default:
                  Text = value.ToShortDateString(); 
                  break;
            }
         }
      }

      [
         DefaultValue(DateFormat.Short)
      ]
      public DateFormat DateFormat
      {
         get {return dateFormat;}
         // Changing the format affects only later DateTime assignments. The Text already shown is
         // not re-rendered.
         set {dateFormat = value;}
      }

      [DefaultValue(false)]
      public new bool Multiline
      {
         get { return base.Multiline;}
         set 
         {
            base.Multiline = value;
            // Multiline text needs a free height, so turning it on also turns off the fixed-height
            // AutoSize.
            if (value)
               AutoSize = false;
         }
      }

      void ResetHeight()
      {
         if (autoSize)
         {
            // A temporary TextBox with the same font gives the single-line height the base control
            // would choose for that font.
            TextBox test = new TextBox();
            test.Font = Font;
            fixedHeight = test.Height;
            this.Height = fixedHeight;
         }
      }

      [
         Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
      public bool AutoHandleUpdatable
      {
         get {return autoHandleUpdatable;}
         set {autoHandleUpdatable = value;}
      }

      [
         Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
      public bool Updatable
      {
         // Always reports false and ignores any assigned value.
         get { return false;}
         set {}
      }
}
}
