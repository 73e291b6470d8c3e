/*
 * Defines a typed record for one fact map source with four fields, plus the typed table, data set
 * and cursor that hold and browse such records. The column schema is built once, on the first read
 * of Schema; the record and table constructors both read it, so every instance shares one
 * collection. FillSchema appends the four columns after those inherited from ElredorView.Schema,
 * and each getter reaches its column by adding a fixed step to the stored offset. The nested
 * aggregate and array classes give typed access when another record holds one of these, or a table
 * of them, as an attribute.
 */
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// One source (on line or data mart) of a fact map, held in XlrFactMap.MapSources and XlrFactMapDim.MapSources.
   /// </summary>
   internal class XlrFactMapSource : ElredorView
   {
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Number of columns inherited from the base schema, captured before this type's own columns
      /// are added. With, say, 5 inherited columns, FactId sits in slot 5 and JoinIndicator in slot
      /// 8. Getters only run on instances whose constructor already read Schema, so this is set by
      /// then.
      /// </summary>
      private static int attributeOffset;

      public XlrFactMapSource() : base(Schema)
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
         // The field is assigned in the same statement that creates the collection, before any
         // column is added. A nested read of Schema during the rest of this method therefore gets
         // this partly filled collection rather than calling FillSchema again.
         ElredorDataColumnCollection columns = schema = new ElredorDataColumnCollection("ManageExcelReport", "XlrFactMapSource", "null", ElredorView.Schema);
         columns.ObjectType = typeof(XlrFactMapSource);
         columns.TableType = typeof(XlrFactMapSourceTable);
         columns.AggregateAttributeType = typeof(AggregateAttribute);
         columns.ArrayAttributeType = typeof(ArrayAttribute);
         columns.FormatString = "";
         columns.TermPath = "ManageExcelReport.XlrFactMapSource";
         attributeOffset = columns.Count;

         ElredorDataColumn column;
         // The Add order must match the getter offsets 0 to 3. Swapping two columns of different
         // kinds makes a getter's cast throw InvalidCastException. Swapping FactId and
         // JoinIndicator, both text, silently returns the wrong field.
         column = columns.Add("FactId", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapSource.FactId", 1);
         column = columns.Add("SourceType", ElredorAttributeType.Enumeration, "ManageExcelReport.XlrFactMapSource.SourceType", 2);
         // column still holds the SourceType column returned by the Add just above, so the
         // enumeration type is set on that column only.
         column.EnumerationType = typeof(XlrSourceTypeEnumerationAttribute);
         column = columns.Add("DefaultSourceType", ElredorAttributeType.Boolean, "ManageExcelReport.XlrFactMapSource.DefaultSourceType", 3);
         column = columns.Add("JoinIndicator", ElredorAttributeType.Text, "ManageExcelReport.XlrFactMapSource.JoinIndicator", 4);
      }

      public ElredorTextAttribute FactId
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset]));
         }
      }

      public XlrSourceTypeEnumerationAttribute SourceType
      {
         get
         {
            return ((XlrSourceTypeEnumerationAttribute)(this[attributeOffset + 1]));
         }
      }

      public ElredorBoolAttribute DefaultSourceType
      {
         get
         {
            return ((ElredorBoolAttribute)(this[attributeOffset + 2]));
         }
      }

      public ElredorTextAttribute JoinIndicator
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

         public XlrFactMapSource Aggregate
         {
            get
            {
               return ((XlrFactMapSource)(GetValue()));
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

         public XlrFactMapSourceTable Table
         {
            get
            {
               return ((XlrFactMapSourceTable)(GetValue()));
            }
         }
      }
   }

   internal class XlrFactMapSourceTable : ElredorTypedDataTableBase
   {
      public XlrFactMapSourceTable() : base(XlrFactMapSource.Schema)
      {
      }

      public void Add(XlrFactMapSource row)
      {
         Rows.Add(row);
      }

      new public XlrFactMapSource this[int index]
      {
         get { return ((XlrFactMapSource)(Rows[index])); }
      }
   }

   internal class XlrFactMapSourceDataSet : ElredorTypedDataSetBase
   {
      private XlrFactMapSourceTable table;

      public XlrFactMapSourceDataSet() : base()
      {
         table = new XlrFactMapSourceTable();
         Tables.Add(table);
      }

      [Browsable(false)]
      public XlrFactMapSourceTable XlrFactMapSourceTable
      {
         get { return table; }
      }
   }

   internal class XlrFactMapSourceCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrFactMapSource Current
      {
         get
         {
            return (XlrFactMapSource)CurrencyManager.Current;
         }
         set
         {
            // IndexOf searches the bound list, so value must be a row from that same list;
            // IList.IndexOf gives -1 for any other object.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      public XlrFactMapSource this[int index]
      {
         get
         {
            // Reads the bound list by index without moving or consulting the current position.
            return (XlrFactMapSource)CurrencyManager.List[index];
         }
      }
   }

}
