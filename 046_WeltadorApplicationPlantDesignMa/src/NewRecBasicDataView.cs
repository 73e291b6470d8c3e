/*
 * Defines a typed NewRecBasicDataView row with four text columns, Action_, ObjId_, ObjRevision_
 * and Attr_, plus its table, a one-table data set and wrappers. FillSchema runs once on the first
 * read of Schema. It appends the four columns after those of ElredorView.Schema and records where
 * they start. Each getter then reads the attribute at that start plus its fixed position. The
 * table and data set build on the same shared schema.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU NewRecBasicDataView: the columns its callers use.
   /// </summary>
   public class NewRecBasicDataView : ElredorView
   {
      /// <summary>
      /// The first read builds and caches the collection; the row constructor, the table
      /// constructor and the wrappers all reach the same instance.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public NewRecBasicDataView() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "NewRecBasicDataView", "NewRecBasicDataView", ElredorView.Schema);
         // The field is assigned before the links and columns are added, so a read of Schema
         // during the fill returns this collection and FillSchema does not run twice.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(NewRecBasicDataView);
         schemaTemp.TableType = typeof(NewRecBasicDataViewTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.NewRecBasicDataView";
         
         // The offset is taken before any of the four columns are added. For example, with 6
         // inherited columns, Action_ is column 6, ObjId_ 7, ObjRevision_ 8 and Attr_ 9, which are
         // the attributeOffset + 0 to + 3 that the getters read.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The add order must stay in step with the getters' offsets. Moving or inserting a column
         // here changes which attribute each getter returns, without any error.
         column = schemaTemp.Add("Action_", ElredorAttributeType.Text, "NewRecBasicDataView.Action_", 1);
         column = schemaTemp.Add("ObjId_", ElredorAttributeType.Text, "NewRecBasicDataView.ObjId_", 2);
         column = schemaTemp.Add("ObjRevision_", ElredorAttributeType.Text, "NewRecBasicDataView.ObjRevision_", 3);
         column = schemaTemp.Add("Attr_", ElredorAttributeType.Text, "NewRecBasicDataView.Attr_", 4);
      }
               
      public ElredorTextAttribute Action_
      {
         // The cast to ElredorTextAttribute matches the Text type used when the column was added;
         // a different attribute type there would make this cast throw.
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute ObjId_
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute ObjRevision_
      {
         // ObjRevision_ is the third column added, hence + 2.
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute Attr_
      {
         // Attr_ is the last of the four, at + 3; a fifth column would go at + 4.
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public NewRecBasicDataView Aggregate
         {
            // Casts the stored value to NewRecBasicDataView, and any other type throws
            // InvalidCastException.
            get { return (NewRecBasicDataView) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public NewRecBasicDataViewTable Table
         { 
            // This is read-only: callers change rows in the returned table rather than replacing
            // the table.
            get { return (NewRecBasicDataViewTable) GetValue(); }
         }
      }
   }
     
   public class NewRecBasicDataViewTable : ElredorTypedDataTableBase
   {
      public NewRecBasicDataViewTable() : base(NewRecBasicDataView.Schema)
      {
      }

      public void Add(NewRecBasicDataView row)
      {
         this.Rows.Add(row);
      }

      public NewRecBasicDataView this[int index]
      {
         get
         {
            return (NewRecBasicDataView) this.Rows[index];
         }
      }
   }
   
   public class NewRecBasicDataViewDataSet : ElredorTypedDataSetBase
   {
      NewRecBasicDataViewTable table;
      
      public NewRecBasicDataViewDataSet()
      {
         table = new NewRecBasicDataViewTable();
         // The one table is created and registered here, and the property returns that same
         // instance, so its rows belong to this data set.
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public NewRecBasicDataViewTable NewRecBasicDataViewTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
