/*
 * Typed view over the DocLog entity, with two text columns: LogID, the primary key, and Message. A
 * typed table and a one-table data set are built on the same schema. The schema is built once, on
 * the first read of Schema, on top of ElredorLUEntityView's schema. attributeOffset records how
 * many inherited columns come first, so the typed properties index past them. AggregateAttribute
 * and ArrayAttribute hold a single DocLog or a DocLogTable as a value.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.DocumentManagement
{
   /// <summary>
   /// Generated from LU DocLog: the columns its callers use.
   /// </summary>
   public class DocLog : ElredorLUEntityView
   {
      /// <summary>
      /// Every constructor in this file passes Schema, so whichever type is created first triggers
      /// FillSchema.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public DocLog() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("DocumentManagementGroup", "DocLog", "DocLog", ElredorLUEntityView.Schema);
         // schema is assigned before the rest is filled in. Any read of Schema during the
         // remaining steps returns this object instead of calling FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(DocLog);
         schemaTemp.TableType = typeof(DocLogTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "DocumentManagementGroup.DocLog";
         
         // This is the number of inherited columns. For example, with 5 of them, LogID lands at
         // index 5 and Message at 6.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("LogID", ElredorAttributeType.Text, "DocLog.LogID", 1);
         // LogID is the only primary-key column.
         schemaTemp.PrimaryKey.Add(column);
         column = schemaTemp.Add("Message", ElredorAttributeType.Text, "DocLog.Message", 2);
      }
               
      public ElredorTextAttribute LogID
      {
         // Offsets 0 and 1 follow the Add order in FillSchema. Inserting or reordering columns
         // there means shifting these indexes as well.
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute Message
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DocLog Aggregate
         {
            get { return (DocLog) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public DocLogTable Table
         { 
            get { return (DocLogTable) GetValue(); }
         }
      }
   }
     
   public class DocLogTable : ElredorTypedDataTableBase
   {
      public DocLogTable() : base(DocLog.Schema)
      {
      }

      public void Add(DocLog row)
      {
         this.Rows.Add(row);
      }

      public DocLog this[int index]
      {
         get
         {
            // Rows added through Add are DocLog. Any other row type at this index makes the cast
            // throw InvalidCastException.
            return (DocLog) this.Rows[index];
         }
      }
   }
   
   public class DocLogDataSet : ElredorTypedDataSetBase
   {
      DocLogTable table;
      
      public DocLogDataSet()
      {
         table = new DocLogTable();
         // The data set creates and owns exactly one table. The DocLogTable property always
         // returns that same instance.
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public DocLogTable DocLogTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
