/*
 * A ComboBox that paints each entry itself: it draws the item's image from an assigned ImageList
 * at the left edge and the item's text beside it. Entries are expected to be TreeViewComboBoxItem
 * objects. Other entries, bad image indexes or a missing index fall back to drawing plain text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// A combo box that displays an image alongside the text value
   /// </summary>
   internal class TreeViewComboBox : ComboBox
   {
      /// <summary>
      /// May be null, in which case every entry is drawn as text only.
      /// </summary>
      private ImageList imageList;
      public TreeViewComboBox()
      {
         // Owner drawing must be on, or OnDrawItem is never called.
         DrawMode = DrawMode.OwnerDrawFixed;
      }

      /// <summary>
      /// Images to be drawn alongside the combo text
      /// </summary>
      public ImageList ImageList
      {
         get { return imageList; }
         set { imageList = value; }
      }

      /// <summary>
      /// Override to draw item text and image
      /// </summary>
      protected override void OnDrawItem(DrawItemEventArgs ea)
      {
         ea.DrawBackground ();
         ea.DrawFocusRectangle ();

         TreeViewComboBoxItem item;
         // The image width shifts the text right. For example, 16 pixels for a list of 16x16
         // images.
         Size sz = imageList != null ? imageList.ImageSize : Size.Empty;
         Rectangle bounds = ea.Bounds;

         try
         {
            // ea.Index is -1 when there is no item to draw, so the indexer throws and the catch
            // draws the control's Text instead. A non-TreeViewComboBoxItem entry fails the cast
            // and is drawn through ToString.
            item = (TreeViewComboBoxItem)Items[ea.Index];
            if (item.ImageIndex != -1 && imageList != null)
            {
               imageList.Draw (ea.Graphics, bounds.Left, bounds.Top, item.ImageIndex);
               ea.Graphics.DrawString ( item.Text, ea.Font, new SolidBrush (ea.ForeColor), bounds.Left + sz.Width, bounds.Top);
            }
            else
            {
               ea.Graphics.DrawString ( item.Text, ea.Font, new SolidBrush(ea.ForeColor), bounds.Left , bounds.Top);
            }
         }
         catch
         {
            if (ea.Index != -1)
            {
               ea.Graphics.DrawString (Items[ea.Index].ToString(), ea.Font, new SolidBrush (ea.ForeColor), bounds.Left, bounds.Top);
            }
            else
            {
               ea.Graphics.DrawString (this.Text, ea.Font, new SolidBrush (ea.ForeColor), bounds.Left, bounds.Top);
            }
         }
         // Raises the DrawItem event, so subscribers paint after the built-in drawing.
         base.OnDrawItem (ea);
      }
   }
}
