/*
 * Defines a typed plant row, a table of such rows and a data set holding one table, all sharing
 * one column schema. The schema is built once, on first read of Schema, from the inherited entity
 * view schema plus five plant columns, and each typed property reads its column by position from
 * where those columns begin. Rows and tables read Schema in their constructors, so the offset is
 * set before any property is used.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantPlant: the columns its callers use.
   /// </summary>
   public class PlantPlant : ElredorLUEntityView
   {
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantPlant() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantPlant", "PlantPlant", ElredorLUEntityView.Schema);
         // The static field is set before the type settings and columns are added, so a read of
         // Schema during the rest of this method gets this collection instead of starting a second
         // fill.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantPlant);
         schemaTemp.TableType = typeof(PlantPlantTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantPlant";
         
         // The count is whatever the collection holds right after construction on the base schema,
         // and the plant columns follow it: with 3 such columns, PltSq sits at index 3 and Denom1
         // at 7.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         column = schemaTemp.Add("PltSq", ElredorAttributeType.Number, "PlantPlant.PltSq", 1);
         column = schemaTemp.Add("StdSq", ElredorAttributeType.Number, "PlantPlant.StdSq", 2);
         column = schemaTemp.Add("PltName", ElredorAttributeType.Text, "PlantPlant.PltName", 3);
         column = schemaTemp.Add("StdName", ElredorAttributeType.Text, "PlantPlant.StdName", 4);
         column = schemaTemp.Add("Denom1", ElredorAttributeType.Text, "PlantPlant.Denom1", 5);
      }
               
      /// <summary>
      /// Offsets 0 to 4 follow the order of the Add calls in FillSchema, so adding or moving a
      /// column there means updating these offsets.
      /// </summary>
      public ElredorNumberAttribute PltSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorNumberAttribute StdSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorTextAttribute PltName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorTextAttribute StdName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; } 
      }
               
      public ElredorTextAttribute Denom1
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 4]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         /// <summary>
         /// A null from GetValue passes through the cast as null; any other value that is not a
         /// PlantPlant throws InvalidCastException.
         /// </summary>
         public PlantPlant Aggregate
         {
            get { return (PlantPlant) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantPlantTable Table
         { 
            get { return (PlantPlantTable) GetValue(); }
         }
      }
   }
     
   public class PlantPlantTable : ElredorTypedDataTableBase
   {
      public PlantPlantTable() : base(PlantPlant.Schema)
      {
      }

      public void Add(PlantPlant row)
      {
         this.Rows.Add(row);
      }

      public PlantPlant this[int index]
      {
         get
         {
            return (PlantPlant) this.Rows[index];
         }
      }
   }
   
   public class PlantPlantDataSet : ElredorTypedDataSetBase
   {
      PlantPlantTable table;
      
      public PlantPlantDataSet()
      {
         table = new PlantPlantTable();
         this.Tables.Add(table);
      }
      
      /// <summary>
      /// Hidden from designer property grids; it always returns the one table created in the
      /// constructor.
      /// </summary>
      [Browsable(false)]
      public PlantPlantTable PlantPlantTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
