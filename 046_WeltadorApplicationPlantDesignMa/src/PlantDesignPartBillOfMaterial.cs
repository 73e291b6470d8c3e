/*
 * Defines the typed row view for PlantDesignPartBillOfMaterial, its table and a one-table data
 * set. The first read of Schema, made by every constructor, runs FillSchema to build a static
 * column collection extended with nine own number columns in a fixed order. Every typed accessor
 * reads its attribute at the stored offset plus its place in that order and casts it to
 * ElredorNumberAttribute. The nested aggregate and array attribute types let a value hold one
 * bill-of-material row or a whole table of them.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// Generated from LU PlantDesignPartBillOfMaterial: the columns its callers use.
   /// </summary>
   public class PlantDesignPartBillOfMaterial : ElredorLUEntityView
   {
      /// <summary>
      /// Built once on first access and shared by every row and table of this type.
      /// </summary>
      public static ElredorDataColumnCollection Schema { get {if(schema == null) FillSchema(); return schema; }}   
   
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;
      
      public PlantDesignPartBillOfMaterial() : base(Schema)
      {
      }
      
      private static void FillSchema()
      {
         ElredorDataColumnCollection schemaTemp;
         schemaTemp = new ElredorDataColumnCollection("PlantDesignManagementGroup", "PlantDesignPartBillOfMaterial", "PlantDesignPartBillOfMaterial", ElredorLUEntityView.Schema);
         // Stored before the columns are added, so any Schema read during the fill returns this
         // collection instead of calling FillSchema again.
         schema     = schemaTemp;

         schemaTemp.ObjectType = typeof(PlantDesignPartBillOfMaterial);
         schemaTemp.TableType = typeof(PlantDesignPartBillOfMaterialTable);
         schemaTemp.AggregateAttributeType = typeof(AggregateAttribute);
         schemaTemp.ArrayAttributeType = typeof(ArrayAttribute);
         schemaTemp.FormatString = "";
         schemaTemp.TermPath = "PlantDesignManagementGroup.PlantDesignPartBillOfMaterial";
         
         // Own columns begin at the current count: with 5 columns already present, SubSq would be
         // 5, Quantity 11 and PurchaseQuantity 13.
         attributeOffset = schemaTemp.Count;
         ElredorDataColumn column;
         // The Add order sets each column's index and the accessors below depend on it, so append
         // new columns at the end or shift every later offset.
         column = schemaTemp.Add("SubSq", ElredorAttributeType.Number, "PlantDesignPartBillOfMaterial.SubSq", 1);
         column = schemaTemp.Add("SubVersion", ElredorAttributeType.Number, "PlantDesignPartBillOfMaterial.SubVersion", 2);
         column = schemaTemp.Add("SubStdSq", ElredorAttributeType.Number, "PlantDesignPartBillOfMaterial.SubStdSq", 3);
         column = schemaTemp.Add("ArticleSq", ElredorAttributeType.Number, "PlantDesignPartBillOfMaterial.ArticleSq", 4);
         column = schemaTemp.Add("ArticleVersion", ElredorAttributeType.Number, "PlantDesignPartBillOfMaterial.ArticleVersion", 5);
         column = schemaTemp.Add("ArtstdSq", ElredorAttributeType.Number, "PlantDesignPartBillOfMaterial.ArtstdSq", 6);
         column = schemaTemp.Add("Quantity", ElredorAttributeType.Number, "PlantDesignPartBillOfMaterial.Quantity", 7);
         column = schemaTemp.Add("ConsistsOfSortOrder", ElredorAttributeType.Number, "PlantDesignPartBillOfMaterial.ConsistsOfSortOrder", 8);
         // Last own column, at offset 8; the trailing argument counts from 1 while the accessor
         // offsets count from 0.
         column = schemaTemp.Add("PurchaseQuantity", ElredorAttributeType.Number, "PlantDesignPartBillOfMaterial.PurchaseQuantity", 9);
      }
               
      public ElredorNumberAttribute SubSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 0]; } 
      }
               
      public ElredorNumberAttribute SubVersion
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 1]; } 
      }
               
      public ElredorNumberAttribute SubStdSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 2]; } 
      }
               
      public ElredorNumberAttribute ArticleSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 3]; } 
      }
               
      public ElredorNumberAttribute ArticleVersion
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 4]; } 
      }
               
      public ElredorNumberAttribute ArtstdSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 5]; } 
      }
               
      public ElredorNumberAttribute Quantity
      {
         // Offset 6 is the seventh Add call, Quantity.
         get { return (ElredorNumberAttribute)this[attributeOffset + 6]; } 
      }
               
      public ElredorNumberAttribute ConsistsOfSortOrder
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 7]; } 
      }
               
      public ElredorNumberAttribute PurchaseQuantity
      {
         // A wrong offset would return a neighbouring number column without failing, since all
         // nine columns share one attribute type.
         get { return (ElredorNumberAttribute)this[attributeOffset + 8]; } 
      }
            
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantDesignPartBillOfMaterial Aggregate
         {
            // An explicit cast, so a value of another type throws InvalidCastException, and null
            // passes through.
            get { return (PlantDesignPartBillOfMaterial) GetValue(); }
            set { SetValue(value); }
         }
      }
   
      public class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base (column)
         {
         }
      
         public PlantDesignPartBillOfMaterialTable Table
         { 
            get { return (PlantDesignPartBillOfMaterialTable) GetValue(); }
         }
      }
   }
     
   public class PlantDesignPartBillOfMaterialTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Shares the static schema, building it if no row view has read it yet.
      /// </summary>
      public PlantDesignPartBillOfMaterialTable() : base(PlantDesignPartBillOfMaterial.Schema)
      {
      }

      public void Add(PlantDesignPartBillOfMaterial row)
      {
         this.Rows.Add(row);
      }

      public PlantDesignPartBillOfMaterial this[int index]
      {
         get
         {
            // Rows added through Add are this type; any other row object in Rows makes the cast
            // throw.
            return (PlantDesignPartBillOfMaterial) this.Rows[index];
         }
      }
   }
   
   public class PlantDesignPartBillOfMaterialDataSet : ElredorTypedDataSetBase
   {
      PlantDesignPartBillOfMaterialTable table;
      
      public PlantDesignPartBillOfMaterialDataSet()
      {
         // Creates the only table and registers it; the property returns this same instance.
         table = new PlantDesignPartBillOfMaterialTable();
         this.Tables.Add(table);
      }
      
      [Browsable(false)]
      public PlantDesignPartBillOfMaterialTable PlantDesignPartBillOfMaterialTable
      {
         get 
         { 
            return table;
         }
      }
   }
}
