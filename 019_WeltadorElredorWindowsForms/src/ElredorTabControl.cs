/*
 * Lets ElredorTabPage pages be used through a typed TabPages collection, passes the control's
 * ReadOnly state down to those pages on request, and can draw the tabs itself. The collection is
 * created on first access, and its ErrorStateChange event makes the whole control repaint. The
 * ReadOnly setter works on the base TabPages list, so it reaches every page whichever collection
 * added it. CustomPainting switches DrawMode, which decides whether OnDrawItem does its own
 * drawing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Base of ElredorTabPage: the tab page the designer converts through ElredorTabPageConverter.
   /// </summary>
   [TypeConverter(typeof(ElredorTabPageConverter))]
   public class ElredorTabPageBase : TabPage
   {
      public ElredorTabPageBase()
      {
         // Setting UseVisualStyleBackColor lets the page take the themed background of the tab
         // control rather than a flat control colour.
         UseVisualStyleBackColor = true;
      }
   }

   /// <summary>
   /// Tab control holding ElredorTabPage pages. Pushes its ReadOnly state to the pages when
   /// AutoHandleUpdatable is set, and repaints when a page's error state changes.
   /// </summary>
   public class ElredorTabControl : TabControl, ISupportInitialize
   {
      private ElredorTabPageCollection tabPages;
      private bool readOnly;
      private bool autoHandleUpdatable;
      private bool customPainting;
      private Image errorIcon;

      /// <summary>
      /// Occurs when the ReadOnly property is changed.
      /// </summary>
      public event EventHandler ReadOnlyChanged;

      /// <summary>
      /// The pages of the control as ElredorTabPage.
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public new ElredorTabPageCollection TabPages
      {
         get
         {
            // The wrapper is built once, so the ErrorStateChange handler is subscribed only once
            // however often TabPages is read.
            if (tabPages == null)
            {
               tabPages = new ElredorTabPageCollection(this);
               tabPages.ErrorStateChange += new EventHandler(tabPages_ErrorStateChange);
            }
            return tabPages;
         }
      }

      [Category("Behavior")]
      [DefaultValue(false)]
      [Description("Specifies whether the control is read only.")]
      public bool ReadOnly
      {
         get { return readOnly; }
         set
         {
            // Setting the same value again neither touches the pages nor raises ReadOnlyChanged.
            if (readOnly != value)
            {
               readOnly = value;
               // Only pages present at the time of the change are updated, and only on a real
               // change; pages added later, or turning AutoHandleUpdatable on afterwards, do not
               // receive the current value.
               if (autoHandleUpdatable)
               {
                  foreach (TabPage page in base.TabPages)
                  {
                     // Plain TabPage instances are skipped because only ElredorTabPage has a
                     // ReadOnly to set.
                     ElredorTabPage elredorTabPage = page as ElredorTabPage;
                     if (elredorTabPage != null)
                        elredorTabPage.ReadOnly = value;
                  }
               }
               if (ReadOnlyChanged != null)
                  ReadOnlyChanged(this, EventArgs.Empty);
            }
         }
      }

      [Category("Behavior")]
      [DefaultValue(false)]
      [Description("Specifies whether the ReadOnly state is passed on to the pages.")]
      public bool AutoHandleUpdatable
      {
         get { return autoHandleUpdatable; }
         set { autoHandleUpdatable = value; }
      }

      [Category("Appearance")]
      [DefaultValue(false)]
      [Description("Specifies whether the tabs are drawn by the control.")]
      public bool CustomPainting
      {
         get { return customPainting; }
         set
         {
            if (customPainting != value)
            {
               customPainting = value;
               // OwnerDrawFixed makes the native control call OnDrawItem for each tab; Normal
               // hands drawing back to the system.
               DrawMode = customPainting ? TabDrawMode.OwnerDrawFixed : TabDrawMode.Normal;
               Invalidate();
            }
         }
      }

      [Category("Appearance")]
      [DefaultValue(null)]
      [Description("The icon drawn on tabs whose page reports an error.")]
      public Image ErrorIcon
      {
         get { return errorIcon; }
         set { errorIcon = value; }
      }

      // The designer brackets the control's property settings with these; it needs no deferred set-up.
      public void BeginInit() { }

      public void EndInit() { }

      private void tabPages_ErrorStateChange(object sender, EventArgs e)
      {
         Invalidate();
      }

      protected override void OnDrawItem(DrawItemEventArgs e)
      {
         // The bounds check guards against an index outside the current pages, for instance while
         // pages are being removed.
         if (customPainting && e.Index >= 0 && e.Index < base.TabPages.Count)
         {
            TabPage page = base.TabPages[e.Index];
            // Example: the selected tab is filled with the window colour and the others with the
            // control colour; a disabled page's caption is drawn in gray text.
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            using (Brush back = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control))
            {
               e.Graphics.FillRectangle(back, e.Bounds);
            }
            TextRenderer.DrawText(e.Graphics, page.Text, Font, e.Bounds, page.Enabled ? SystemColors.ControlText : SystemColors.GrayText,
               TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
         }
         // base.OnDrawItem runs last, so any DrawItem handlers paint over the custom fill and
         // text.
         base.OnDrawItem(e);
      }
   }
}
