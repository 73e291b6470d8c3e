/*
 * Defines a typed DsodCriteria row on ElredorLUEntityView, identified by a four-column key and
 * carrying a criteria function, an operator and three text values, plus a table and a data set.
 * The schema is built once, on the first read of Schema. The row and table constructors both read
 * it, so attributeOffset is set before any accessor runs. Each accessor casts the column at
 * attributeOffset plus that column's Add position. The Add order in FillSchema and the accessor
 * offsets must therefore change together.
 */
namespace Weltador.Application.ManageExcelReport
{
   using System;
   using System.ComponentModel;
   using Weltador.Elredor.Data;
   using Weltador.Elredor.Data.Typed;

   
   
   internal class DsodCriteria : ElredorLUEntityView
   {
      /// <summary>
      /// Null until Schema is first read. After that, all DsodCriteria rows and tables share it.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;

      #region Constructors

      public DsodCriteria() : base(Schema)
      {
      }

      #endregion

      #region Meta Methods

      public static ElredorDataColumnCollection Schema
      {
         get
         {
            if( schema == null )
            {
               FillSchema();
            }
                  
            return schema;
         }
      }
      
      private static void FillSchema()
      {
         // Extends ElredorLUEntityView.Schema, so the inherited columns precede the nine added
         // here.
         schema = new ElredorDataColumnCollection("DsodSet", "DsodCriteria", "DsodCriteria", Weltador.Elredor.Data.Typed.ElredorLUEntityView.Schema);
         schema.ObjectType = typeof(DsodCriteria);
         schema.TableType = typeof(DsodCriteriaTable);
         schema.AggregateAttributeType = typeof(DsodCriteria.AggregateAttribute);
         schema.ArrayAttributeType = typeof(DsodCriteria.ArrayAttribute);
         schema.FormatString = "";
         schema.TermPath = "DsodSet.DsodCriteria";
         // Recorded before any Add. With N inherited columns, TemplateId is at N, FunctionNo at N
         // + 3 and BindValue at N + 8. For example, with 5 inherited columns these sit at 5, 8 and
         // 13.
         attributeOffset = schema.Count;
         ElredorDataColumn column;
         column = schema.Add("TemplateId", ElredorAttributeType.Text, "DsodSet.AbstractDsodCriteria.TemplateId", 1);
         // TemplateId, DsodId, SetId and FunctionNo are added to the primary key in that order, so
         // only the four together distinguish one row from another.
         schema.PrimaryKey.Add(column);
         column = schema.Add("DsodId", ElredorAttributeType.Integer, "DsodSet.AbstractDsodCriteria.DsodId", 2);
         schema.PrimaryKey.Add(column);
         column = schema.Add("SetId", ElredorAttributeType.Integer, "DsodSet.AbstractDsodCriteria.SetId", 3);
         schema.PrimaryKey.Add(column);
         column = schema.Add("FunctionNo", ElredorAttributeType.Integer, "DsodSet.AbstractDsodCriteria.FunctionNo", 4);
         schema.PrimaryKey.Add(column);
         column = schema.Add("CriteriaFunction", ElredorAttributeType.Enumeration, "DsodSet.DsodCriteria.CriteriaFunction", 5);
         // EnumerationType is the class the CriteriaFunction accessor casts to. Operator below
         // follows the same pairing with XlrOperatorEnumerationAttribute.
         column.EnumerationType = typeof(XlrCriteriaFunctionEnumerationAttribute);
         column = schema.Add("Operator", ElredorAttributeType.Enumeration, "DsodSet.DsodCriteria.Operator", 6);
         column.EnumerationType = typeof(XlrOperatorEnumerationAttribute);
         // The last three columns are plain text and are not part of the key. No column in this
         // schema gets a Flags assignment.
         column = schema.Add("DimensionItemId", ElredorAttributeType.Text, "DsodSet.DsodCriteria.DimensionItemId", 7);
         column = schema.Add("FactItemId", ElredorAttributeType.Text, "DsodSet.DsodCriteria.FactItemId", 8);
         column = schema.Add("BindValue", ElredorAttributeType.Text, "DsodSet.DsodCriteria.BindValue", 9);
      }
      #endregion

      #region Attribute Accessors
      public ElredorTextAttribute TemplateId
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset];
         }
      }   
      public ElredorIntegerAttribute DsodId
      {
         get
         {
            return (ElredorIntegerAttribute)this[attributeOffset + 1];
         }
      }   
      public ElredorIntegerAttribute SetId
      {
         get
         {
            // Offset 2 is SetId, the third key column.
            return (ElredorIntegerAttribute)this[attributeOffset + 2];
         }
      }   
      public ElredorIntegerAttribute FunctionNo
      {
         get
         {
            return (ElredorIntegerAttribute)this[attributeOffset + 3];
         }
      }   
      public XlrCriteriaFunctionEnumerationAttribute CriteriaFunction
      {
         get
         {
            return (XlrCriteriaFunctionEnumerationAttribute)this[attributeOffset + 4];
         }
      }   
      public XlrOperatorEnumerationAttribute Operator
      {
         get
         {
            // The cast matches the EnumerationType set on the Operator column in FillSchema.
            return (XlrOperatorEnumerationAttribute)this[attributeOffset + 5];
         }
      }   
      public ElredorTextAttribute DimensionItemId
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 6];
         }
      }   
      public ElredorTextAttribute FactItemId
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 7];
         }
      }   
      public ElredorTextAttribute BindValue
      {
         get
         {
            // Offset 8 is BindValue, the ninth and last column added.
            return (ElredorTextAttribute)this[attributeOffset + 8];
         }
      }   
      #endregion
      #region View Classes
      /// <summary>
      /// Registered as the schema's AggregateAttributeType. It gets and sets the column value as a
      /// DsodCriteria.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public DsodCriteria Aggregate
         {
            get
            {
               return (DsodCriteria)GetValue();
            }
            set
            {
               SetValue(value);
            }
         }
      }

      /// <summary>
      /// Registered as the schema's ArrayAttributeType. Table casts the column value to
      /// DsodCriteriaTable and is read-only.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public DsodCriteriaTable Table
         {
            get
            {
               return (DsodCriteriaTable)GetValue();
            }
         }
      }

      #endregion
   }

   /// <summary>
   /// Represents a typed data table.
   /// </summary>
   internal class DsodCriteriaTable : ElredorTypedDataTableBase
   {
      public DsodCriteriaTable() : base(DsodCriteria.Schema)
      {
      }
            
      public void Add(DsodCriteria row)
      {
         Rows.Add(row);
      }

      /// <summary>
      /// Hides the base indexer so callers get a DsodCriteria without casting Rows themselves.
      /// </summary>
      public new DsodCriteria this[int index]
      {
         get
         {
            return (DsodCriteria)Rows[index];
         }
      }
   }

   /// <summary>
   /// Represents a typed data set.
   /// </summary>
   internal class DsodCriteriaDataSet : ElredorTypedDataSetBase
   {
      DsodCriteriaTable table;

      public DsodCriteriaDataSet()
      {
         // Creates the only table this data set holds and adds it to Tables. The property below
         // returns that same instance.
         this.table = new DsodCriteriaTable();
         Tables.Add(this.table);
      }

      [Browsable(false)]
      public DsodCriteriaTable DsodCriteriaTable
      {
         get
         {
            return table;
         }
      }
   }   

}
