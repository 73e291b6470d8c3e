/*
 * Holds per-item, per-cell display state for an index list: layout rectangles, check box state,
 * image and link flags, font, brushes, tool tip texts and search highlighting. An instance is
 * keyed by its column and cell index. Empty builds a placeholder with both indices at -1 and an
 * empty display member, which IsEmpty recognises. Reset clears layout, check box, image and link
 * state but keeps FullText, Font, brushes, tool tips and search state.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   internal class ElredorIndexListCellInstance
   {
      public string     DisplayMember;
      public int        ColumnIndex;
      public int        CellIndex;
      public bool       FullTextDisplayed     = false;

      public string     FullText            = string.Empty;
      public bool       HasCheckBox;
      public bool       HasImage            = false;
      public bool       IsImageLink         = false;
      public string     ImageResource       = string.Empty;
      public bool       ImageChanged        = false;
      public bool       IsLink              = false;
      public Rectangle  CellBounds          = Rectangle.Empty;
      public Rectangle  CheckBoxBounds      = Rectangle.Empty;
      public Rectangle  ImageBounds         = Rectangle.Empty;
      public Rectangle  TextBounds          = Rectangle.Empty;
      public CheckState CheckBoxState       = CheckState.Unchecked;
      public Image      Image;
      public Font       Font;
      public SolidBrush CaptionBrush;
      public SolidBrush TextBrush;

      public bool       IsNew               = true;
      public string     GeneralToolTip      = string.Empty;
      public string     CheckBoxToolTip     = string.Empty;
      public string     ImageToolTip        = string.Empty;
      public string     TextToolTip         = string.Empty;
      public string     SearchText          = string.Empty;
      public int        LastFoundIndex      = -1;
      /// <summary>
      /// Created fresh by the constructor, so it is never null for a constructed instance.
      /// </summary>
      public ArrayList  SearchTextCharRanges;

      public ElredorIndexListCellInstance (string displayMember, int columnIndex, int cellIndex)
      {
         DisplayMember        = displayMember;
         ColumnIndex          = columnIndex;
         CellIndex            = cellIndex;
         SearchTextCharRanges = new ArrayList();
      }

      /// <summary>
      /// Each read returns a new object, so callers must test IsEmpty rather than compare by
      /// reference with Empty.
      /// </summary>
      public static ElredorIndexListCellInstance Empty
      {
         get {return new ElredorIndexListCellInstance(string.Empty, -1, -1);}
      }
      public bool IsEmpty
      {
         // True when any one of the three keys is missing; a display member made only of spaces
         // counts as missing.
         get {return (DisplayMember.Trim().Length == 0 || CellIndex == -1 || ColumnIndex == -1);}
      }

      public void Reset ()
      {
         HasCheckBox          = false;
         HasImage             = false;
         IsImageLink          = false;
         ImageResource        = string.Empty;
         IsLink               = false;
         CellBounds           = Rectangle.Empty;
         CheckBoxBounds       = Rectangle.Empty;
         ImageBounds          = Rectangle.Empty;
         TextBounds           = Rectangle.Empty;
         CheckBoxState        = CheckState.Unchecked;
      }
   }
}
