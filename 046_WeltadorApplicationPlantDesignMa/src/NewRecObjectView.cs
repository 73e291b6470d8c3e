/*
 * Describes a record of four text attributes, together with a table of such records and a data set
 * that owns one table. Its column schema is static and built on the first read of Schema, which
 * every view and table constructor performs, so all instances share it. The typed accessors read
 * the view at attributeOffset plus a fixed position, which ties them to the order of the Add calls
 * in FillSchema.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU NewRecObjectView: the columns its callers use.
   /// </summary>
   public class NewRecObjectView : ElredorView
   {
      /// <summary>
      /// Returns the one shared collection, filling it only while the field is still null.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public NewRecObjectView() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "NewRecObjectView", "NewRecObjectView", ElredorView.Schema);
         // Stored before the columns are added, so a read of Schema during the rest of FillSchema
         // returns this instance rather than starting a second fill.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(NewRecObjectView);
         schemaTemp.TableType = typeof(NewRecObjectViewTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.NewRecObjectView";
         
         // Counts the columns already present before this record's own are added; if that were 5,
         // ObjId_ would be index 5 and Action_ index 8.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("ObjId_", ElredorAttributeType.Text, "NewRecObjectView.ObjId_", 1);
         column = schemaTemp.Add("ObjVersion_", ElredorAttributeType.Text, "NewRecObjectView.ObjVersion_", 2);
         column = schemaTemp.Add("Attr_", ElredorAttributeType.Text, "NewRecObjectView.Attr_", 3);
         column = schemaTemp.Add("Action_", ElredorAttributeType.Text, "NewRecObjectView.Action_", 4);
      }
               
      public ElredorTextAttribute ObjId_
      {
         // Positions 0 to 3 match the order of the Add calls, so inserting or moving a column
         // there shifts every accessor after it.
         get { return (ElredorTextAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorTextAttribute ObjVersion_
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute Attr_
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute Action_
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         /// <summary>
         /// Casts whatever the base attribute holds to NewRecObjectView on read.
         /// </summary>
         public NewRecObjectView Aggregate
         {
            get { return (NewRecObjectView) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public NewRecObjectViewTable Table
         { 
            get { return (NewRecObjectViewTable) GetValue(); }
         }
      }
   }
     
   public class NewRecObjectViewTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reads Schema, so creating a table before any view still fills the schema first.
      /// </summary>
      public NewRecObjectViewTable() : base(NewRecObjectView.Schema)
      {
      }

      public void Add(NewRecObjectView row)
      {
         this.Rows.Add(row);
      }

      public NewRecObjectView this[int index]
      {
         get
         {
            return (NewRecObjectView) this.Rows[index];
         }
      }
   }
   
   public class NewRecObjectViewDataSet : ElredorTypedDataSetBase
   {
      NewRecObjectViewTable table;
      
      public NewRecObjectViewDataSet()
      {
         table = new NewRecObjectViewTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public NewRecObjectViewTable NewRecObjectViewTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
