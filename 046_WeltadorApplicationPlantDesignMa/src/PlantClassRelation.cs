/*
 * Defines the typed row view for PlantClassRelation, with its table and single-table data set.
 * Reading Schema the first time, as every constructor does, builds a static column collection that
 * appends six own columns: two numbers followed by four texts. Each typed accessor reads its
 * column at the stored offset plus its place in that list. The nested aggregate and array
 * attribute types let a value hold one relation row or a table of them.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantClassRelation: the columns its callers use.
   /// </summary>
   public class PlantClassRelation : ElredorLUEntityView
   {
      /// <summary>
      /// Built lazily by FillSchema on first access and reused afterwards by every row and table.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantClassRelation() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantClassRelation", "PlantClassRelation", ElredorLUEntityView.Schema);
         // Assigned before the columns are added, so a Schema read during the fill returns this
         // same collection instead of running FillSchema a second time.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantClassRelation);
         schemaTemp.TableType = typeof(PlantClassRelationTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantClassRelation";
         
         // Own columns start where the collection's existing columns end: with 5 columns already
         // there, SuperStdSq would be 5 and RelationTypeDb 10.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("SuperStdSq", ElredorAttributeType.Number, "PlantClassRelation.SuperStdSq", 1);
         column = schemaTemp.Add("SubStdSq", ElredorAttributeType.Number, "PlantClassRelation.SubStdSq", 2);
         column = schemaTemp.Add("SuperClass", ElredorAttributeType.Text, "PlantClassRelation.SuperClass", 3);
         column = schemaTemp.Add("SubClass", ElredorAttributeType.Text, "PlantClassRelation.SubClass", 4);
         column = schemaTemp.Add("RelationType", ElredorAttributeType.Text, "PlantClassRelation.RelationType", 5);
         column = schemaTemp.Add("RelationTypeDb", ElredorAttributeType.Text, "PlantClassRelation.RelationTypeDb", 6);
      }
               
      public ElredorNumberAttribute SuperStdSq
      {
         // Offsets 0 to 5 mirror the Add order in FillSchema; inserting a column there shifts
         // every later accessor by one.
         get { return (ElredorNumberAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorNumberAttribute SubStdSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute SuperClass
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute SubClass
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
               
      public ElredorTextAttribute RelationType
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 4]; } 
      }
               
      public ElredorTextAttribute RelationTypeDb
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 5]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassRelation Aggregate
         {
            // An explicit cast, so a stored value of another type throws InvalidCastException,
            // while null passes through.
            get { return (PlantClassRelation) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantClassRelationTable Table
         { 
            get { return (PlantClassRelationTable) GetValue(); }
         }
      }
   }
     
   public class PlantClassRelationTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Passes the shared static schema, so the table's columns match the row view's.
      /// </summary>
      public PlantClassRelationTable() : base(PlantClassRelation.Schema)
      {
      }

      public void Add(PlantClassRelation row)
      {
         this.Rows.Add(row);
      }

      public PlantClassRelation this[int index]
      {
         get
         {
            return (PlantClassRelation) this.Rows[index];
         }
      }
   }
   
   public class PlantClassRelationDataSet : ElredorTypedDataSetBase
   {
      PlantClassRelationTable table;
      
      public PlantClassRelationDataSet()
      {
         // The data set holds exactly one table, created here; the property below returns this
         // same instance.
         table = new PlantClassRelationTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantClassRelationTable PlantClassRelationTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
