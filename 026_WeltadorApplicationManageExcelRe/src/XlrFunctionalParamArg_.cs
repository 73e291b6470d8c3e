/*
 * Defines the typed entity view XlrFunctionalParamArg with its table, data set and cursor. Its
 * schema, built once on the first read of Schema, extends ElredorLUEntityView.Schema with seven
 * columns. Of these, FunctionId and ArgNo form the primary key in that order, and the rest are
 * marked NotQueryable. Each accessor casts the attribute at attributeOffset plus a fixed index to
 * that column's attribute type. The table shares this schema, the data set holds one table, and
 * the cursor gives typed access to rows through its CurrencyManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using Weltador.Elredor.Feature;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Core;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Entity view based on ElredorLUEntityView. Unlike the other views shown here, it has a primary key
   /// and mandatory columns.
   /// </summary>
   internal class XlrFunctionalParamArg : ElredorLUEntityView
   {
      /// <summary>
      /// Static cache of the column collection; null until Schema is first read, then reused.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Index of FunctionId, the first column this class adds, within the full schema.
      /// </summary>
      private static int attributeOffset;
      public XlrFunctionalParamArg()
         : base(Schema)
      {
      }

      new public static ElredorDataColumnCollection Schema
      {
         get
         {
            if (schema == null)
            {
               // Runs only on the first read, while the cache is still null.
               FillSchema();
            }
            return schema;
         }
      }

      private static void FillSchema()
      {
         // The parent here is ElredorLUEntityView.Schema, so the inherited columns, and with them
         // attributeOffset, come from that base rather than from ElredorView.
         ElredorDataColumnCollection schema = new ElredorDataColumnCollection("XlrFunctionalParameters", "XlrFunctionalParamArg", "XlrFunctionalParamArg", ElredorLUEntityView.Schema);
         // The field is set before any column is added, so a read of Schema during the build
         // returns this collection instead of building again.
         XlrFunctionalParamArg.schema = schema;
         schema.ObjectType = typeof(XlrFunctionalParamArg);
         schema.TableType = typeof(XlrFunctionalParamArgTable);
         schema.AggregateAttributeType = typeof(XlrFunctionalParamArg.AggregateAttribute);
         schema.ArrayAttributeType = typeof(XlrFunctionalParamArg.ArrayAttribute);
         schema.FormatString = "";
         schema.TermPath = "XlrFunctionalParameters.XlrFunctionalParamArg";
         // The offsets 0 to 6 used by the accessors below count from the columns inherited from
         // ElredorLUEntityView.
         attributeOffset = schema.Count;

         ElredorDataColumn column;
         column = schema.Add("FunctionId", ElredorAttributeType.Text, "XlrFunctionalParameters.XlrFunctionalParamArg.FunctionId", 1);
         // FunctionId is added to the primary key first and ArgNo second, so a row is identified
         // by the pair. For example, ("F", 1) and ("F", 2) are two keys that share a FunctionId.
         // Neither key column has a Flags assignment, unlike the five columns after them.
         schema.PrimaryKey.Add(column);
         column = schema.Add("ArgNo", ElredorAttributeType.Integer, "XlrFunctionalParameters.XlrFunctionalParamArg.ArgNo", 2);
         schema.PrimaryKey.Add(column);
         column = schema.Add("ArgName", ElredorAttributeType.Text, "XlrFunctionalParameters.XlrFunctionalParamArg.ArgName", 3);
         // Each non-key column has Flags assigned rather than combined, which leaves NotQueryable
         // as its only flag.
         column.Flags = ElredorColumnProperties.NotQueryable;
         column = schema.Add("HelpText", ElredorAttributeType.Text, "XlrFunctionalParameters.XlrFunctionalParamArg.HelpText", 4);
         column.Flags = ElredorColumnProperties.NotQueryable;
         // The column is declared with type Enumeration, and the next line names the class that
         // holds its values.
         column = schema.Add("DataType", ElredorAttributeType.Enumeration, "XlrFunctionalParameters.XlrFunctionalParamArg.DataType", 5);
         // DataType stores its values through ElredorDataTypeEnumerationAttribute, which is the type
         // the DataType accessor casts to.
         column.EnumerationType = typeof(ElredorDataTypeEnumerationAttribute);
         column.Flags = ElredorColumnProperties.NotQueryable;
         column = schema.Add("Mandatory", ElredorAttributeType.Boolean, "XlrFunctionalParameters.XlrFunctionalParamArg.Mandatory", 6);
         column.Flags = ElredorColumnProperties.NotQueryable;
         column = schema.Add("DefaultValue", ElredorAttributeType.Text, "XlrFunctionalParameters.XlrFunctionalParamArg.DefaultValue", 7);
         column.Flags = ElredorColumnProperties.NotQueryable;
      }

      public ElredorTextAttribute FunctionId
      {
          get
          {
              // For example, with six inherited columns, attributeOffset is 6, so FunctionId is at
              // index 6 and DefaultValue, at offset 6, is at index 12.
              return (ElredorTextAttribute)base[attributeOffset + 0];
          }
      }
      public ElredorIntegerAttribute ArgNo
      {
          get
          {
              return (ElredorIntegerAttribute)base[attributeOffset + 1];
          }
      }
      public ElredorTextAttribute ArgName
      {
          get
          {
              return (ElredorTextAttribute)base[attributeOffset + 2];
          }
      }
      public ElredorTextAttribute HelpText
      {
          get
          {
              return (ElredorTextAttribute)base[attributeOffset + 3];
          }
      }
      public ElredorDataTypeEnumerationAttribute DataType
      {
          get
          {
              // The cast matches the EnumerationType assigned to this column in FillSchema;
              // changing one without the other would make this cast throw.
              return (ElredorDataTypeEnumerationAttribute)base[attributeOffset + 4];
          }
      }
      public ElredorBoolAttribute Mandatory
      {
          get
          {
              return (ElredorBoolAttribute)base[attributeOffset + 5];
          }
      }
      public ElredorTextAttribute DefaultValue
      {
          get
          {
              return (ElredorTextAttribute)base[attributeOffset + 6];
          }
      }

      /// <summary>
      /// Registered as schema.AggregateAttributeType; Aggregate reads the column value as an
      /// XlrFunctionalParamArg and stores assigned values through SetValue.
      /// </summary>
      internal class AggregateAttribute : ElredorAggregateAttribute
      {
          public AggregateAttribute(ElredorDataColumn column)
              : base(column)
         {
         }

         public new XlrFunctionalParamArg Aggregate
         {
             get
            {
                return (XlrFunctionalParamArg)GetValue();
            }
            set
            {
                SetValue(value);
            }
         }
      }

      internal class ArrayAttribute : ElredorArrayAttribute
      {
          public ArrayAttribute(ElredorDataColumn column)
              : base(column)
         {
         }

         /// <summary>
         /// Returns the column value cast to XlrFunctionalParamArgTable, the type set as
         /// schema.TableType.
         /// </summary>
         public new XlrFunctionalParamArgTable Table
         {
            get
            {
               return (XlrFunctionalParamArgTable)GetValue();
            }
         }
      }
   }

   internal class XlrFunctionalParamArgTable : ElredorTypedDataTableBase
   {
       /// <summary>
       /// The table is built on the same Schema, so its rows carry the key and the seven added
       /// columns.
       /// </summary>
       public XlrFunctionalParamArgTable()
           : base(XlrFunctionalParamArg.Schema)
      {
      }

      public void Add(XlrFunctionalParamArg row)
      {
         Rows.Add(row);
      }

      new public XlrFunctionalParamArg this[int index]
      {
         get
         {
             // The cast depends on Rows holding only XlrFunctionalParamArg rows, as Add guarantees
             // for the rows it appends.
             return (XlrFunctionalParamArg) Rows[index];
         }
      }
   }

   internal class XlrFunctionalParamArgDataSet : ElredorTypedDataSetBase
   {
      private XlrFunctionalParamArgTable table;

      public XlrFunctionalParamArgDataSet()
         : base()
      {
         // Creates the data set's one table and registers it; the property below returns that
         // instance.
         this.table = new XlrFunctionalParamArgTable();
         base.Tables.Add(this.table);
      }

      [Browsable(false)]
      public XlrFunctionalParamArgTable XlrFunctionalParamArgTable
      {
         get
         {
            return this.table;
         }
      }
   }

   internal class XlrFunctionalParamArgCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      new public XlrFunctionalParamArg Current
      {
         get
         {
            return (XlrFunctionalParamArg)this.CurrencyManager.Current;
         }
         set
         {
            // Moves to the item's list index; an item that is not in the list gives -1 as the new
            // Position.
            this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value);
         }
      }
      public XlrFunctionalParamArg this[int index]
      {
         get
         {
            return (XlrFunctionalParamArg)this.CurrencyManager.List[index];
         }
      }

      private void Add(XlrFunctionalParamArg xlrFunctionalParamArg)
      {
         this.CurrencyManager.List.Add(xlrFunctionalParamArg);
      }

   }
}
