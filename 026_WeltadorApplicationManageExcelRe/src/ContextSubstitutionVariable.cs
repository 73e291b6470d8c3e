/*
 * Defines a typed ContextSubstitutionVariable row on top of the ElredorLUEntityView schema, with a
 * table and a data set for holding rows. Its six columns are registered once, in FillSchema, when
 * Schema is first read. The row and table constructors both read Schema, so attributeOffset is
 * always set before an accessor runs. Each accessor reads the column at attributeOffset plus that
 * column's Add position, then casts it to the attribute class the column was declared with. The
 * order of Add calls and the accessor offsets must therefore stay in step.
 */
namespace Weltador.Application.ManageExcelReport
{
   using System;
   using System.ComponentModel;
   using Weltador.Elredor.Data;
   using Weltador.Elredor.Data.Typed;

   
   
   internal class ContextSubstitutionVariable : ElredorLUEntityView
   {
      /// <summary>
      /// Null until Schema is first read. After that, all rows and tables of this type share it.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      private static int attributeOffset;

      #region Constructors

      public ContextSubstitutionVariable() : base(Schema)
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
         // Builds on ElredorLUEntityView.Schema, so the inherited columns precede the ones added
         // here and schema.Count counts only them.
         schema = new ElredorDataColumnCollection("ContextSubstitutionVariable", "ContextSubstitutionVariable", "ContextSubstitutionVar", Weltador.Elredor.Data.Typed.ElredorLUEntityView.Schema);
         schema.ObjectType = typeof(ContextSubstitutionVariable);
         schema.TableType = typeof(ContextSubstitutionVariableTable);
         schema.AggregateAttributeType = typeof(ContextSubstitutionVariable.AggregateAttribute);
         schema.ArrayAttributeType = typeof(ContextSubstitutionVariable.ArrayAttribute);
         schema.FormatString = "";
         schema.TermPath = "ContextSubstitutionVariable.ContextSubstitutionVariable";
         // For example, with 5 inherited columns, Name is at 5 and ElredorDataType at 10.
         attributeOffset = schema.Count;
         ElredorDataColumn column;
         column = schema.Add("Name", ElredorAttributeType.Text, "ContextSubstitutionVariable.AbstractContextSubstitutionVariable.Name", 1);
         // Name is the only column this method adds to the primary key.
         schema.PrimaryKey.Add(column);
         column.Flags = ElredorColumnProperties.NotQueryable;
         // ServerMethod and Module get no Flags assignment, unlike the other four columns added
         // here.
         column = schema.Add("ServerMethod", ElredorAttributeType.Text, "ContextSubstitutionVariable.ContextSubstitutionVariable.ServerMethod", 2);
         column = schema.Add("ImplementationType", ElredorAttributeType.Enumeration, "ContextSubstitutionVariable.ContextSubstitutionVariable.ImplementationType", 3);
         // EnumerationType is set to the same class the ImplementationType accessor casts to, so
         // keep the two in step.
         column.EnumerationType = typeof(ImplementationTypeEnumerationAttribute);
         column.Flags = ElredorColumnProperties.NotQueryable;
         // Stored as an enumeration via ElredorBooleanEnumerationAttribute, not as an
         // ElredorAttributeType.Boolean column.
         column = schema.Add("IsTransient", ElredorAttributeType.Enumeration, "ContextSubstitutionVariable.ContextSubstitutionVariable.IsTransient", 4);
         column.EnumerationType = typeof(ElredorBooleanEnumerationAttribute);
         column.Flags = ElredorColumnProperties.NotQueryable;
         column = schema.Add("Module", ElredorAttributeType.Text, "ContextSubstitutionVariable.ContextSubstitutionVariable.Module", 5);
         // Last column added, so ElredorDataType is read at attributeOffset + 5.
         column = schema.Add("ElredorDataType", ElredorAttributeType.Enumeration, "ContextSubstitutionVariable.ContextSubstitutionVariable.ElredorDataType", 6);
         column.EnumerationType = typeof(ElredorDataTypeEnumerationAttribute);
         column.Flags = ElredorColumnProperties.NotQueryable;
      }
      #endregion

      #region Attribute Accessors
      public ElredorTextAttribute Name
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset];
         }
      }   
      public ElredorTextAttribute ServerMethod
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 1];
         }
      }   
      /// <summary>
      /// Offset 2 is the third column added, ImplementationType. The cast matches the
      /// EnumerationType given to it in FillSchema.
      /// </summary>
      public ImplementationTypeEnumerationAttribute ImplementationType
      {
         get
         {
            return (ImplementationTypeEnumerationAttribute)this[attributeOffset + 2];
         }
      }   
      public ElredorBooleanEnumerationAttribute IsTransient
      {
         get
         {
            // Cast to the enumeration class rather than ElredorBoolAttribute, matching how
            // IsTransient is declared in FillSchema.
            return (ElredorBooleanEnumerationAttribute)this[attributeOffset + 3];
         }
      }   
      public ElredorTextAttribute Module
      {
         get
         {
            return (ElredorTextAttribute)this[attributeOffset + 4];
         }
      }   
      public ElredorDataTypeEnumerationAttribute ElredorDataType
      {
         get
         {
            return (ElredorDataTypeEnumerationAttribute)this[attributeOffset + 5];
         }
      }   
      #endregion
      #region View Classes
      /// <summary>
      /// Registered as the schema's AggregateAttributeType. It gets and sets the column value as a
      /// ContextSubstitutionVariable.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public ContextSubstitutionVariable Aggregate
         {
            get
            {
               return (ContextSubstitutionVariable)GetValue();
            }
            set
            {
               SetValue(value);
            }
         }
      }

      /// <summary>
      /// Registered as the schema's ArrayAttributeType. Table casts the column value to
      /// ContextSubstitutionVariableTable and has no setter.
      /// </summary>
      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public ContextSubstitutionVariableTable Table
         {
            get
            {
               return (ContextSubstitutionVariableTable)GetValue();
            }
         }
      }

      #endregion
   }

   /// <summary>
   /// Represents a typed data table.
   /// </summary>
   internal class ContextSubstitutionVariableTable : ElredorTypedDataTableBase
   {
      /// <summary>
      /// Reading ContextSubstitutionVariable.Schema here builds the schema if no row has been
      /// created yet.
      /// </summary>
      public ContextSubstitutionVariableTable() : base(ContextSubstitutionVariable.Schema)
      {
      }
            
      public void Add(ContextSubstitutionVariable row)
      {
         Rows.Add(row);
      }

      /// <summary>
      /// Hides the base indexer so callers get a ContextSubstitutionVariable without casting Rows
      /// themselves.
      /// </summary>
      public new ContextSubstitutionVariable this[int index]
      {
         get
         {
            return (ContextSubstitutionVariable)Rows[index];
         }
      }
   }

   /// <summary>
   /// Represents a typed data set.
   /// </summary>
   internal class ContextSubstitutionVariableDataSet : ElredorTypedDataSetBase
   {
      ContextSubstitutionVariableTable table;

      public ContextSubstitutionVariableDataSet()
      {
         // Creates the only table this data set holds and registers it in Tables. The property
         // below returns that same instance.
         this.table = new ContextSubstitutionVariableTable();
         Tables.Add(this.table);
      }

      [Browsable(false)]
      public ContextSubstitutionVariableTable ContextSubstitutionVariableTable
      {
         get
         {
            return table;
         }
      }
   }   

}
