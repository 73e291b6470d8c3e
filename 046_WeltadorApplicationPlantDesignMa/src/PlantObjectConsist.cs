/*
 * Defines the PlantObjectConsist view: nine columns appended after the inherited ones, typed
 * accessors for them, a row table and a one-table data set. FillSchema runs once, on the first
 * Schema read, and fixes both the column list and attributeOffset. Each accessor then reaches its
 * column at attributeOffset plus a fixed position. Because the accessors count positions, the
 * order of the Add calls and the offsets below must stay in step.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantObjectConsist: the columns its callers use.
   /// </summary>
   public class PlantObjectConsist : ElredorLUEntityView
   {
      /// <summary>
      /// The first read builds the schema; every row and table constructor goes through this
      /// property.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Holds the number of columns present before this view adds its own. For example, with N
      /// inherited columns, PltSq sits at N and SubSortSq at N + 8.
      /// </summary>
      private static int attributeOffset;
      
      public PlantObjectConsist() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantObjectConsist", "PlantObjectConsist", ElredorLUEntityView.Schema);
         // Assigned before the setup below, so a reentrant Schema read finds this collection
         // instead of running FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantObjectConsist);
         schemaTemp.TableType = typeof(PlantObjectConsistTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantObjectConsist";
         
         // Must be read before the first Add; otherwise the offset would include this view's own
         // columns and every accessor would land too far along.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // Each Add appends a column with a name, a value type, a qualified name and an ordinal.
         // The ordinals 1 to 9 follow the accessors' offsets 0 to 8, so inserting a column earlier
         // in the list would shift every later accessor.
         column = schemaTemp.Add("PltSq", ElredorAttributeType.Number, "PlantObjectConsist.PltSq", 1);
         column = schemaTemp.Add("ObjectSq", ElredorAttributeType.Number, "PlantObjectConsist.ObjectSq", 2);
         // The revision columns are text while the other columns are numbers; the matching
         // accessors cast to ElredorTextAttribute and ElredorNumberAttribute accordingly.
         column = schemaTemp.Add("ObjectRevision", ElredorAttributeType.Text, "PlantObjectConsist.ObjectRevision", 3);
         column = schemaTemp.Add("SubPltSq", ElredorAttributeType.Number, "PlantObjectConsist.SubPltSq", 4);
         column = schemaTemp.Add("SubObjectSq", ElredorAttributeType.Number, "PlantObjectConsist.SubObjectSq", 5);
         column = schemaTemp.Add("SubObjectRevision", ElredorAttributeType.Text, "PlantObjectConsist.SubObjectRevision", 6);
         column = schemaTemp.Add("RelationType", ElredorAttributeType.Number, "PlantObjectConsist.RelationType", 7);
         column = schemaTemp.Add("SortSq", ElredorAttributeType.Number, "PlantObjectConsist.SortSq", 8);
         column = schemaTemp.Add("SubSortSq", ElredorAttributeType.Number, "PlantObjectConsist.SubSortSq", 9);
      }
               
      public ElredorNumberAttribute PltSq
      {
         // Casts the attribute at the first own position; a cast that does not fit the object
         // stored there throws InvalidCastException.
         get { return (ElredorNumberAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorNumberAttribute ObjectSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute ObjectRevision
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorNumberAttribute SubPltSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 3]; } 
      }
               
      public ElredorNumberAttribute SubObjectSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 4]; } 
      }
               
      public ElredorTextAttribute SubObjectRevision
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 5]; } 
      }
               
      public ElredorNumberAttribute RelationType
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 6]; } 
      }
               
      public ElredorNumberAttribute SortSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 7]; } 
      }
               
      public ElredorNumberAttribute SubSortSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 8]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantObjectConsist Aggregate
         {
            get { return (PlantObjectConsist) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantObjectConsistTable Table
         { 
            get { return (PlantObjectConsistTable) GetValue(); }
         }
      }
   }
     
   public class PlantObjectConsistTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Constructing a table reads PlantObjectConsist.Schema, so the schema is filled even before
      /// any row exists.
      /// </summary>
      public PlantObjectConsistTable() : base(PlantObjectConsist.Schema)
      {
      }

      public void Add(PlantObjectConsist row)
      {
         this.Rows.Add(row);
      }

      public PlantObjectConsist this[int index]
      {
         get
         {
            return (PlantObjectConsist) this.Rows[index];
         }
      }
   }
   
   public class PlantObjectConsistDataSet : ElredorTypedDataSetBase
   {
      PlantObjectConsistTable table;
      
      public PlantObjectConsistDataSet()
      {
         table = new PlantObjectConsistTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantObjectConsistTable PlantObjectConsistTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
