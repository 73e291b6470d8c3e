/*
 * Defines a typed Log row with Message and LogID text columns, plus LogTable, a data set and the
 * wrappers. LogTable is the table the import contract in this namespace fills by ref. Schema is
 * built on first use from ElredorLUEntityView.Schema, with the two columns appended after the
 * inherited ones. Each getter reads its column at attributeOffset plus its add position.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU Log: the columns its callers use.
   /// </summary>
   public class Log : ElredorLUEntityView
   {
      /// <summary>
      /// The first read fills the collection, and later reads reuse it, so every Log and LogTable
      /// shares one schema.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public Log() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "Log", "Log", ElredorLUEntityView.Schema);
         // The collection is published before it is complete, so a nested Schema read during the
         // fill returns it instead of filling again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(Log);
         schemaTemp.TableType = typeof(LogTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.Log";
         
         // The offset is taken before Message and LogID are added. For example, with 5 inherited
         // columns, Message is at 5 and LogID at 6, matching the getters' attributeOffset + 0 and
         // + 1.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // Add order fixes the offsets the getters use: Message first, LogID second.
         column = schemaTemp.Add("Message", ElredorAttributeType.Text, "Log.Message", 1);
         column = schemaTemp.Add("LogID", ElredorAttributeType.Text, "Log.LogID", 2);
      }
               
      public ElredorTextAttribute Message
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute LogID
      {
         // Cast to ElredorTextAttribute, the type LogID was added with.
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public Log Aggregate
         {
            get { return (Log) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public LogTable Table
         { 
            // Casts the stored value to LogTable, so any other value throws InvalidCastException.
            get { return (LogTable) GetValue(); }
         }
      }
   }
     
   public class LogTable : ElredorTypedDataTableBase
   {
      public LogTable() : base(Log.Schema)
      {
      }

      public void Add(Log row)
      {
         this.Rows.Add(row);
      }

      public Log this[int index]
      {
         get
         {
            return (Log) this.Rows[index];
         }
      }
   }
   
   public class LogDataSet : ElredorTypedDataSetBase
   {
      LogTable table;
      
      public LogDataSet()
      {
         table = new LogTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public LogTable LogTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
