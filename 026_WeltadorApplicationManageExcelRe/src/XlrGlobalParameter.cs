/*
 * Defines a typed record for a global parameter, keyed by ParameterName and holding a description,
 * a data type and a value, with its typed table, data set and cursor. All of them share one lazily
 * built schema that extends ElredorLUEntityView.Schema. Each getter reads its column at a fixed
 * step after the inherited columns. The data set owns one table, and the cursor maps the current
 * record to and from CurrencyManager positions.
 */
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Global parameter of the report server, read through XlrQueryGlobalParameter.
   /// </summary>
   internal class XlrGlobalParameter : ElredorLUEntityView
   {
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// First slot past the inherited columns; ParameterName is read here and ParameterValue at
      /// offset + 3.
      /// </summary>
      private static int attributeOffset;

      public XlrGlobalParameter() : base(Schema)
      {
      }

      public static ElredorDataColumnCollection Schema
      {
         get
         {
            if (schema == null)
               FillSchema();
            return schema;
         }
      }

      private static void FillSchema()
      {
         // Assigning schema inside this statement, before the columns are added, keeps a nested
         // read of Schema from re-entering FillSchema.
         ElredorDataColumnCollection columns = schema = new ElredorDataColumnCollection("XlrGlobalParameter", "XlrGlobalParameter", "XlrGlobalParameter", ElredorLUEntityView.Schema);
         columns.ObjectType = typeof(XlrGlobalParameter);
         columns.TableType = typeof(XlrGlobalParameterTable);
         columns.AggregateAttributeType = typeof(AggregateAttribute);
         columns.ArrayAttributeType = typeof(ArrayAttribute);
         columns.FormatString = "";
         columns.TermPath = "XlrGlobalParameter.XlrGlobalParameter";
         attributeOffset = columns.Count;

         ElredorDataColumn column;
         column = columns.Add("ParameterName", ElredorAttributeType.Text, "XlrGlobalParameter.XlrGlobalParameter.ParameterName", 1);
         // ParameterName alone forms the primary key, so records are told apart by name only.
         columns.PrimaryKey.Add(column);
         column = columns.Add("Description", ElredorAttributeType.Text, "XlrGlobalParameter.XlrGlobalParameter.Description", 2);
         column = columns.Add("DataType", ElredorAttributeType.Enumeration, "XlrGlobalParameter.XlrGlobalParameter.DataType", 3);
         // The DataType column gets the system-parameter data type enumeration; the DataType
         // getter casts to the same type.
         column.EnumerationType = typeof(XlrSysParamDataTypeEnumerationAttribute);
         // ParameterValue is a text column whatever DataType holds; nothing in this type converts
         // it.
         column = columns.Add("ParameterValue", ElredorAttributeType.Text, "XlrGlobalParameter.XlrGlobalParameter.ParameterValue", 4);
      }

      public ElredorTextAttribute ParameterName
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset]));
         }
      }

      public ElredorTextAttribute Description
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 1]));
         }
      }

      public XlrSysParamDataTypeEnumerationAttribute DataType
      {
         get
         {
            // Casts slot offset + 2; this relies on DataType being the third column added.
            return ((XlrSysParamDataTypeEnumerationAttribute)(this[attributeOffset + 2]));
         }
      }

      public ElredorTextAttribute ParameterValue
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 3]));
         }
      }

      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public XlrGlobalParameter Aggregate
         {
            get
            {
               return ((XlrGlobalParameter)(GetValue()));
            }
            set
            {
               SetValue(value);
            }
         }
      }

      internal class ArrayAttribute : ElredorArrayAttribute
      {
         public ArrayAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public XlrGlobalParameterTable Table
         {
            get
            {
               return ((XlrGlobalParameterTable)(GetValue()));
            }
         }
      }
   }

   internal class XlrGlobalParameterTable : ElredorTypedDataTableBase
   {
      public XlrGlobalParameterTable() : base(XlrGlobalParameter.Schema)
      {
      }

      public void Add(XlrGlobalParameter row)
      {
         Rows.Add(row);
      }

      new public XlrGlobalParameter this[int index]
      {
         get { return ((XlrGlobalParameter)(Rows[index])); }
      }
   }

   internal class XlrGlobalParameterDataSet : ElredorTypedDataSetBase
   {
      private XlrGlobalParameterTable table;

      public XlrGlobalParameterDataSet() : base()
      {
         // The table is created and added to Tables in the constructor, so the data set always
         // holds exactly this one table, and the property returns it.
         table = new XlrGlobalParameterTable();
         Tables.Add(table);
      }

      [Browsable(false)]
      public XlrGlobalParameterTable XlrGlobalParameterTable
      {
         get { return table; }
      }
   }

   internal class XlrGlobalParameterCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrGlobalParameter Current
      {
         get
         {
            return (XlrGlobalParameter)CurrencyManager.Current;
         }
         set
         {
            // The position becomes the record's index in the bound list, so the record must belong
            // to that list.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      public XlrGlobalParameter this[int index]
      {
         get
         {
            // Reads by index from the bound list; the current record stays where it is.
            return (XlrGlobalParameter)CurrencyManager.List[index];
         }
      }
   }

}
