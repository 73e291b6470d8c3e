/*
 * Defines a typed KeyValues row with two text columns, ObjectID and KeyValue, plus its table, a
 * one-table data set and the aggregate and array wrappers. FillSchema runs once on the first read
 * of Schema. It appends the two columns after those of ElredorView.Schema and records where they
 * start. The getters find each column by that start plus a fixed position.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU KeyValues: the columns its callers use.
   /// </summary>
   public class KeyValues : ElredorView
   {
      /// <summary>
      /// The collection is built on the first read and cached; the constructors of both the row and
      /// the table trigger it.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public KeyValues() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "KeyValues", "KeyValues", ElredorView.Schema);
         // The collection is cached before the columns are added, so a Schema read during the fill
         // sees this collection rather than recursing into FillSchema.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(KeyValues);
         schemaTemp.TableType = typeof(KeyValuesTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.KeyValues";
         
         // The offset is taken before ObjectID and KeyValue are added. For example, if the parent
         // schema held 5 columns, ObjectID would be column 5 and KeyValue column 6, which are the
         // attributeOffset + 0 and + 1 that the getters read.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The getters depend on this add order. Inserting a column before these two shifts which
         // attribute each getter returns.
         column = schemaTemp.Add("ObjectID", ElredorAttributeType.Text, "KeyValues.ObjectID", 1);
         column = schemaTemp.Add("KeyValue", ElredorAttributeType.Text, "KeyValues.KeyValue", 2);
      }
               
      public ElredorTextAttribute ObjectID
      {
         // The cast to ElredorTextAttribute matches the Text type the column was added with;
         // changing that type here requires changing the cast.
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute KeyValue
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public KeyValues Aggregate
         {
            get { return (KeyValues) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public KeyValuesTable Table
         { 
            // Returns the KeyValuesTable held in the column; the cast throws InvalidCastException
            // if it holds anything else.
            get { return (KeyValuesTable) GetValue(); }
         }
      }
   }
     
   public class KeyValuesTable : ElredorTypedDataTableBase
   {
      public KeyValuesTable() : base(KeyValues.Schema)
      {
      }

      public void Add(KeyValues row)
      {
         this.Rows.Add(row);
      }

      public KeyValues this[int index]
      {
         get
         {
            return (KeyValues) this.Rows[index];
         }
      }
   }
   
   public class KeyValuesDataSet : ElredorTypedDataSetBase
   {
      KeyValuesTable table;
      
      public KeyValuesDataSet()
      {
         table = new KeyValuesTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public KeyValuesTable KeyValuesTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
