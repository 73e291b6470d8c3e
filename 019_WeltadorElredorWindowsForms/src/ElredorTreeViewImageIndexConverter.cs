using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Conversion of an ElredorTreeNode image index to and from a string
   /// Determine the available image indexes from a collection of images contained elsewhere on the same object instance
   /// This uses the CLR reflection services to reach the referenced collection
   /// Requires the ElredorTreeNode to be located on an object that exposes the matching image list property
   /// </summary>
   internal class ElredorTreeViewImageIndexConverter : ImageIndexConverter
   {
      /// <summary>
      /// Maps grid text back to an index. "(none)" and any text that int.Parse rejects both become
      /// -1, and a non-string value yields null.
      /// </summary>
      public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
      {
         if(value is string) {
            string stringIndex = (string)value;
            // This literal must match the text ConvertTo produces for negative indexes, so a
            // chosen value round-trips through the grid.
            if (stringIndex == "(none)")
               return -1;
            else {
               try {
                  return int.Parse(stringIndex);
               }
               catch {
                  return -1;
               }
            }
         }
         else {
            return null;
         }
      }

      /// <summary>
      /// Every negative index shows as "(none)". For example, -1 and -5 both display "(none)",
      /// which then parses back as -1. A non-int value gives null whatever the destination type.
      /// </summary>
      public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
      {
         if(value is int) {
            if ((int)value >= 0)
               return ((int)value).ToString();
            else
               return "(none)";
         }
         else {
            return null;
         }
      }

      public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
      {
         // Create an array list to store the available indexes
         ArrayList list = new ArrayList();
         ImageList imageList = null;  // The imagelist that is associated with the instance object

         if(context.Instance != null) {
            string imageListName = "";
            // The lookup is keyed on the display name, so renaming a property's display name
            // breaks it. A name not listed below leaves imageListName empty, and no image list is
            // found.
            string indexPropertyName = context.PropertyDescriptor.DisplayName.Trim();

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
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(context.Instance);
            PropertyDescriptor pd = props.Find(imageListName, false);

            if( pd != null ) {
               // The object expose the property we were looking for, so see if it references an image list
               imageList = (ImageList)pd.GetValue(context.Instance);
            }

            // Add all of the available indexes onto the list
            if( imageList != null )
            {
               // Offers 0 to Count-1 followed by -1. For example, three images give 0, 1, 2, -1.
               // When no image list is found, the collection stays empty.
               for (int i = 0; i < imageList.Images.Count; i++)
               {
                  list.Add(i);
               }

               // Add the null icon
               list.Add(-1);
            }
         }
         return new TypeConverter.StandardValuesCollection(list);
      }

      /// <summary>
      /// This instance check matches the one in GetStandardValues, which needs the instance to find
      /// the image list.
      /// </summary>
      public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
      {
         // Ensure that we are on an TreeView backed by an Instnace
         return context.Instance != null;
      }
   }
}
