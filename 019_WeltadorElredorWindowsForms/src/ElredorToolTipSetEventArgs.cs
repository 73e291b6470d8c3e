/*
 * Event data asking a handler for the tool tip text of a cell, with the data row, display member,
 * tool tip type and whether the cell's full text is already shown; the shorter constructor leaves
 * FullTextDisplayed true.
 */
using System;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{
   public class ElredorToolTipSetEventArgs : EventArgs
   {
      private ElredorDataRow dataRow;
      private ElredorIndexListToolTipType toolTipType = ElredorIndexListToolTipType.Text;
      private string displayMember;
      private string toolTipText;
      private bool isFullTextDisaplyed = true;
      /// <summary>
      /// False until ToolTipText is assigned, so the raising code can tell whether a handler
      /// supplied text.
      /// </summary>
      internal bool toolTipChanged;

      public ElredorToolTipSetEventArgs(ElredorDataRow dataRow, string displayMember, ElredorIndexListToolTipType toolTipType)
      {
         this.dataRow = dataRow;
         this.displayMember = displayMember;
         this.toolTipType = toolTipType;
      }

      public ElredorToolTipSetEventArgs(ElredorDataRow dataRow, string displayMember, ElredorIndexListToolTipType toolTipType, bool fullTextDisplayed)
      {
         this.dataRow = dataRow;
         this.displayMember = displayMember;
         this.toolTipType = toolTipType;
         this.isFullTextDisaplyed = fullTextDisplayed;
      }

      public ElredorDataRow DataRow
      {
         get {return dataRow;}
      }
      public ElredorIndexListToolTipType ToolTipType
      {
         get {return toolTipType;}
      }
      public string DisplayMember
      {
         get {return displayMember;}
      }
      public string ToolTipText
      {
         get {return toolTipText;}
         // Every assignment trims the text and sets toolTipChanged, even when the text is
         // unchanged; "  Due  " is stored as "Due".
         set
         {
            toolTipText = value.Trim();
            toolTipChanged = true;
         }
      }
      public bool FullTextDisplayed
      {
         get {return isFullTextDisaplyed;}
      }
   }
}
