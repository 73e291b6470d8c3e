/*
 * Defines a typed record for a functional parameter, keyed by FunctionId and carrying its data
 * type, function type, description, help text, API to call, module and syntax. The record and its
 * typed table, data set and cursor all share one schema, built on the first read of Schema. Unlike
 * the fact map records, its columns extend ElredorLUEntityView.Schema, and FunctionId is added to
 * the primary key. Getters map the eight fields to fixed steps from the offset where the inherited
 * columns end. The data set owns exactly one such table, and the cursor reads and sets the current
 * record through its CurrencyManager.
 */
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Functional parameter (parameter function) of the report server, read through XlrFunctionalParameterBrowser.
   /// </summary>
   internal class XlrFunctionalParameter : ElredorLUEntityView
   {
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Inherited column count from ElredorLUEntityView.Schema, so the offsets here differ from
      /// those of records built on ElredorView.Schema even though the getters look alike.
      /// </summary>
      private static int attributeOffset;

      public XlrFunctionalParameter() : base(Schema)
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
         // The three name strings and the term path all use XlrFunctionalParameter, and the parent
         // schema is ElredorLUEntityView.Schema, whose columns come first.
         ElredorDataColumnCollection columns = schema = new ElredorDataColumnCollection("XlrFunctionalParameter", "XlrFunctionalParameter", "XlrFunctionalParameter", ElredorLUEntityView.Schema);
         columns.ObjectType = typeof(XlrFunctionalParameter);
         columns.TableType = typeof(XlrFunctionalParameterTable);
         columns.AggregateAttributeType = typeof(AggregateAttribute);
         columns.ArrayAttributeType = typeof(ArrayAttribute);
         columns.FormatString = "";
         columns.TermPath = "XlrFunctionalParameter.XlrFunctionalParameter";
         attributeOffset = columns.Count;

         ElredorDataColumn column;
         column = columns.Add("FunctionId", ElredorAttributeType.Text, "XlrFunctionalParameter.XlrFunctionalParameter.FunctionId", 1);
         // FunctionId is the only column added to PrimaryKey, so the key is that single text
         // field.
         columns.PrimaryKey.Add(column);
         column = columns.Add("DataType", ElredorAttributeType.Enumeration, "XlrFunctionalParameter.XlrFunctionalParameter.DataType", 2);
         // DataType uses the shared ElredorDataTypeEnumerationAttribute, whereas
         // XlrGlobalParameter's DataType uses XlrSysParamDataTypeEnumerationAttribute; the getter
         // casts must name the same type set here.
         column.EnumerationType = typeof(ElredorDataTypeEnumerationAttribute);
         column = columns.Add("FunctionType", ElredorAttributeType.Text, "XlrFunctionalParameter.XlrFunctionalParameter.FunctionType", 3);
         column = columns.Add("Description", ElredorAttributeType.Text, "XlrFunctionalParameter.XlrFunctionalParameter.Description", 4);
         column = columns.Add("HelpText", ElredorAttributeType.Text, "XlrFunctionalParameter.XlrFunctionalParameter.HelpText", 5);
         column = columns.Add("ApiToCall", ElredorAttributeType.Text, "XlrFunctionalParameter.XlrFunctionalParameter.ApiToCall", 6);
         column = columns.Add("Module", ElredorAttributeType.Text, "XlrFunctionalParameter.XlrFunctionalParameter.Module", 7);
         // Syntax is the eighth column added, matching the getter at offset + 7; a new column
         // belongs after it so the existing offsets stay valid.
         column = columns.Add("Syntax", ElredorAttributeType.Text, "XlrFunctionalParameter.XlrFunctionalParameter.Syntax", 8);
      }

      public ElredorTextAttribute FunctionId
      {
         get
         {
            // Slot attributeOffset is FunctionId because it was the first column added after the
            // inherited ones.
            return ((ElredorTextAttribute)(this[attributeOffset]));
         }
      }

      public ElredorDataTypeEnumerationAttribute DataType
      {
         get
         {
            return ((ElredorDataTypeEnumerationAttribute)(this[attributeOffset + 1]));
         }
      }

      public ElredorTextAttribute FunctionType
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 2]));
         }
      }

      public ElredorTextAttribute Description
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 3]));
         }
      }

      public ElredorTextAttribute HelpText
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 4]));
         }
      }

      public ElredorTextAttribute ApiToCall
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 5]));
         }
      }

      public ElredorTextAttribute Module
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 6]));
         }
      }

      public ElredorTextAttribute Syntax
      {
         get
         {
            // With 6 inherited columns, for instance, Syntax is slot 6 + 7 = 13.
            return ((ElredorTextAttribute)(this[attributeOffset + 7]));
         }
      }

      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public XlrFunctionalParameter Aggregate
         {
            get
            {
               return ((XlrFunctionalParameter)(GetValue()));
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

         public XlrFunctionalParameterTable Table
         {
            get
            {
               return ((XlrFunctionalParameterTable)(GetValue()));
            }
         }
      }
   }

   internal class XlrFunctionalParameterTable : ElredorTypedDataTableBase
   {
      public XlrFunctionalParameterTable() : base(XlrFunctionalParameter.Schema)
      {
      }

      public void Add(XlrFunctionalParameter row)
      {
         Rows.Add(row);
      }

      new public XlrFunctionalParameter this[int index]
      {
         get { return ((XlrFunctionalParameter)(Rows[index])); }
      }
   }

   internal class XlrFunctionalParameterDataSet : ElredorTypedDataSetBase
   {
      private XlrFunctionalParameterTable table;

      public XlrFunctionalParameterDataSet() : base()
      {
         // The constructor creates the single table and registers it in Tables. The property below
         // returns that same instance, so rows added through either route end up in one place.
         table = new XlrFunctionalParameterTable();
         Tables.Add(table);
      }

      [Browsable(false)]
      public XlrFunctionalParameterTable XlrFunctionalParameterTable
      {
         get { return table; }
      }
   }

   internal class XlrFunctionalParameterCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrFunctionalParameter Current
      {
         get
         {
            return (XlrFunctionalParameter)CurrencyManager.Current;
         }
         set
         {
            // Selecting a record moves the CurrencyManager to that record's index in the bound
            // list; the record must come from that list for IndexOf to find it.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      public XlrFunctionalParameter this[int index]
      {
         get
         {
            // Index access goes to the bound list and leaves the current position unchanged.
            return (XlrFunctionalParameter)CurrencyManager.List[index];
         }
      }
   }

}
