/*
 * Event data for choosing a group header's caption: the grouping column, the group's value and a
 * starting caption go in, and a handler may replace HeaderCaption or DataRow before the raiser
 * reads them back.
 */
using System;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{
   public class ElredorGroupHeaderCaptionEventArgs : EventArgs
   {
      private string     groupByColumn;
      private object     value;
      private string     headerCaption;
      private ElredorDataRow dataRow;

      /// <summary>
      /// newValue becomes the initial HeaderCaption, so a handler that leaves it alone keeps that
      /// caption.
      /// </summary>
      public ElredorGroupHeaderCaptionEventArgs(string columnName, object value, string newValue, ElredorDataRow dataRow)
      {
         groupByColumn  = columnName;
         this.value     = value;
         headerCaption  = newValue;
         this.dataRow   = dataRow;
      }

      public string GroupByColumn
      {
         get {return groupByColumn;}
      }
      public object Value
      {
         get {return value;}
      }
      public string HeaderCaption
      {
         get {return headerCaption;}
         set {headerCaption = value;}
      }
      public ElredorDataRow DataRow
      {
         get {return dataRow;}
         set {dataRow = value;}
      }
   }
}
