/*
 * Defines a typed row that pairs a Name text with a Value text on top of the ElredorView schema,
 * with a table and data set for it. The first read of Schema builds the column collection and
 * records in attributeOffset where the two added columns start. The row and table constructors
 * read Schema, so the accessors on any instance find the offset set. Both added columns are marked
 * NotQueryable.
 */
namespace Weltador.Application.ManageExcelReport
{
   using System;
   using System.ComponentModel;
   using Weltador.Elredor.Data;
   using Weltador.Elredor.Data.Typed;

   
   
   internal class ContextSubstitutionVariableValue : ElredorView
   {
      /// <summary>
      /// Null until Schema is first read. After that, all ContextSubstitutionVariableValue rows and
      /// tables share it.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;

      #region Constructors

      public ContextSubstitutionVariableValue() : base(Schema)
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
         // Extends ElredorView.Schema, so the inherited columns come first.
         schema = new ElredorDataColumnCollection("ManageExcelReport", "ContextSubstitutionVariableValue", "null", Weltador.Elredor.Data.Typed.ElredorView.Schema);
         schema.ObjectType = typeof(ContextSubstitutionVariableValue);
         schema.TableType = typeof(ContextSubstitutionVariableValueTable);
         schema.AggregateAttributeType = typeof(ContextSubstitutionVariableValue.AggregateAttribute);
         schema.ArrayAttributeType = typeof(ContextSubstitutionVariableValue.ArrayAttribute);
         schema.FormatString = "";
         schema.TermPath = "ManageExcelReport.ContextSubstitutionVariableValue";
         // Taken before the Add calls, so with N inherited columns Name sits at N and Value at N +
         // 1. For example, with 4 inherited columns they sit at 4 and 5.
         attributeOffset = schema.Count;
         ElredorDataColumn column;
         column = schema.Add("Name", ElredorAttributeType.Text, "ManageExcelReport.ContextSubstitutionVariableValue.Name", 1);
         column.Flags = ElredorColumnProperties.NotQueryable;
         column = schema.Add("Value", ElredorAttributeType.Text, "ManageExcelReport.ContextSubstitutionVariableValue.Value", 2);
         column.Flags = ElredorColumnProperties.NotQueryable;
      }
      #endregion

      #region Attribute Accessors
      /// <summary>
      /// The cast relies on Name being the first column added in FillSchema.
      /// </summary>
      public ElredorTextAttribute Name
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset];
         }
      }   
      /// <summary>
      /// The cast relies on Value being the second column added.
      /// </summary>
      public ElredorTextAttribute Value
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 1];
         }
      }   
      #endregion
      #region View Classes
      /// <summary>
      /// Registered as the schema's AggregateAttributeType. It gets and sets the column value as a
      /// ContextSubstitutionVariableValue.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public ContextSubstitutionVariableValue Aggregate
         {
            get
            {
               return (ContextSubstitutionVariableValue)GetValue();
            }
            set
            {
               SetValue(value);
            }
         }
      }

      /// <summary>
      /// Registered as the schema's ArrayAttributeType. Table casts the column value to
      /// ContextSubstitutionVariableValueTable and is read-only.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public ContextSubstitutionVariableValueTable Table
         {
            get
            {
               return (ContextSubstitutionVariableValueTable)GetValue();
            }
         }
      }

      #endregion
   }

   /// <summary>
   /// Represents a typed data table.
   /// </summary>
   internal class ContextSubstitutionVariableValueTable : ElredorTypedDataTableBase
   {
      public ContextSubstitutionVariableValueTable() : base(ContextSubstitutionVariableValue.Schema)
      {
      }
            
      public void Add(ContextSubstitutionVariableValue row)
      {
         Rows.Add(row);
      }

      /// <summary>
      /// Hides the base indexer so callers get a typed row without casting Rows themselves.
      /// </summary>
      public new ContextSubstitutionVariableValue this[int index]
      {
         get
         {
            return (ContextSubstitutionVariableValue)Rows[index];
         }
      }
   }

   /// <summary>
   /// Represents a typed data set.
   /// </summary>
   internal class ContextSubstitutionVariableValueDataSet : ElredorTypedDataSetBase
   {
      ContextSubstitutionVariableValueTable table;

      public ContextSubstitutionVariableValueDataSet()
      {
         // Creates the only table this data set holds and adds it to Tables. The property below
         // returns that same instance.
         this.table = new ContextSubstitutionVariableValueTable();
         Tables.Add(this.table);
      }

      [Browsable(false)]
      public ContextSubstitutionVariableValueTable ContextSubstitutionVariableValueTable
      {
         get
         {
            return table;
         }
      }
   }   

}
