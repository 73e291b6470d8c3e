using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Presents the current image index value in the property grid
   /// </summary>
   internal class ElredorTreeViewImageIndexEditor : UITypeEditor
   {
      /// <summary>
      /// Always true, so the grid reserves a swatch beside every index value, including -1.
      /// </summary>
      public override bool GetPaintValueSupported(ITypeDescriptorContext context)
      {
         return true;
      }

      public override void PaintValue(PaintValueEventArgs pe)
      {
         Image img = null;
         object item = pe.Value;
         // The value is unboxed straight to int, so this editor suits only int-typed properties.
         int imageIndex = (int)item;
         ImageList imageList = null;

         if(pe.Context.Instance != null && imageIndex >= 0) {
            string imageListName = "";
            // Same display-name-to-image-list mapping as ElredorTreeViewImageIndexConverter. Keep the
            // two switches in step.
            string indexPropertyName = pe.Context.PropertyDescriptor.DisplayName.Trim();

            // Determine the name of the property we expect to find on the reference object
            switch (indexPropertyName)
            {
               case "ImageIndex" :
                  imageListName = "ImageList";
                  break;
               case "SelectedImageIndex" :
                  imageListName = "ImageList";
                  break;
               case "ImageIndexChecked" :
                  imageListName = "ImageListSelection";
                  break;
               case "ImageIndexUnchecked" :
                  imageListName = "ImageListSelection";
                  break;
               case "ImageIndexSelected" :
                  imageListName = "ImageListSelection";
                  break;
               case "ImageIndexUnselected" :
                  imageListName = "ImageListSelection";
                  break;
               case "ImageIndexExpanded" :
                  imageListName = "ImageListExpand";
                  break;
               case "ImageIndexNotExpanded" :
                  imageListName = "ImageListExpand";
                  break;
            }
            // Query the instance object to see if it exposes a property called ImageList
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(pe.Context.Instance);
            PropertyDescriptor pd = props.Find(imageListName, false);
            if( pd != null ) {
               // The object expose the property we were looking for, so see if it references an image list
               imageList = (ImageList)pd.GetValue(pe.Context.Instance);
            }

            // An index past the end of the list leaves img null. For example, index 5 with three
            // images draws the cross instead of throwing.
            if( imageList != null && imageList.Images.Count > imageIndex ) {
               img = imageList.Images[imageIndex];
            }
         }

         // The cross is inset one pixel from the bounds. It marks -1, a missing image list, or an
         // out-of-range index.
         if(imageIndex < 0 || img == null) {
            // Draw the null cross
            pe.Graphics.DrawLine(System.Drawing.Pens.Black, pe.Bounds.X + 1, pe.Bounds.Y + 1, pe.Bounds.Right - 1, pe.Bounds.Bottom - 1);
            pe.Graphics.DrawLine(System.Drawing.Pens.Black, pe.Bounds.Right - 1, pe.Bounds.Y + 1, pe.Bounds.X + 1, pe.Bounds.Bottom - 1);
         }
         else {
            // Draw the image
            pe.Graphics.DrawImage(img, pe.Bounds);
         }
      }
   }
}
