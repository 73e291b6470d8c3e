namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// A combo box item much like an ElredorTreeNode - i.e. has a text value and an image index
   /// </summary>
   internal class TreeViewComboBoxItem
   {
      private string internalText;
      private int internalImageIndex;
      /// <summary>
      /// Defaults to empty text and image index -1, which the combo box draws as text only.
      /// </summary>
      public TreeViewComboBoxItem () : this ("")
      {
      }

      public TreeViewComboBoxItem (string text) : this (text, -1)
      {
      }

      public TreeViewComboBoxItem (string text, int imageIndex)
      {
         internalText = text;
         internalImageIndex = imageIndex;
      }

      public string Text
      {
         get {return internalText;}
         set {internalText = value;}
      }

      public int ImageIndex
      {
         get { return internalImageIndex; }
         set { internalImageIndex = value; }
      }

      /// <summary>
      /// Returns the text, which the combo box shows when it falls back to plain drawing.
      /// </summary>
      public override string ToString ()
      {
         return internalText;
      }

   }
}
