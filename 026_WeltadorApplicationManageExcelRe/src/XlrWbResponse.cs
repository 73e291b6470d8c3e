/*
 * Defines the typed row for a write-back response, along with its table, data set and cursor. The
 * schema is built once, lazily, on the first read of Schema. Every constructor and the table class
 * pass that schema to their base. The property getters index into the row using the offset
 * recorded while the schema was built. Because the Facts column nests XlrWbFactResponse rows,
 * building this schema also reads that type's schema.
 */
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Server answer for a write-back collection (XlrWbManager.ProcessWriteBack, XlrWbResponseManager).
   /// </summary>
   internal class XlrWbResponse : ElredorLUEntityView
   {
      /// <summary>
      /// Shared by every instance. It stays null until the first Schema read fills it.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Position of CollectionId, the first column this class adds. The getters read at this index
      /// plus 0, 1 and 2.
      /// </summary>
      private static int attributeOffset;

      public XlrWbResponse() : base(Schema)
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
         // schema is assigned in the same statement that creates the collection, before any column
         // is added. A Schema read made while filling is still in progress therefore returns this
         // collection instead of starting a second fill.
         ElredorDataColumnCollection columns = schema = new ElredorDataColumnCollection("XlrManageWriteback", "XlrWbResponse", "XlrManageWriteback", ElredorLUEntityView.Schema);
         columns.ObjectType = typeof(XlrWbResponse);
         columns.TableType = typeof(XlrWbResponseTable);
         columns.AggregateAttributeType = typeof(AggregateAttribute);
         columns.ArrayAttributeType = typeof(ArrayAttribute);
         columns.FormatString = "";
         columns.TermPath = "XlrManageWriteback.XlrWbResponse";
         // Count is taken before this class adds its columns. If the collection already holds 4
         // columns, CollectionId lands at 4, ProcessStatus at 5 and Facts at 6. The order of the
         // Add calls below must match the getter offsets, or their casts fail.
         attributeOffset = columns.Count;

         ElredorDataColumn column;
         column = columns.Add("CollectionId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbResponse.CollectionId", 1);
         // CollectionId alone forms this row's primary key.
         columns.PrimaryKey.Add(column);
         column = columns.Add("ProcessStatus", ElredorAttributeType.Enumeration, "XlrManageWriteback.XlrWbResponse.ProcessStatus", 2);
         column.EnumerationType = typeof(XlrWriteBackStatusEnumerationAttribute);
         column = columns.Add("Facts", ElredorAttributeType.Array, "XlrManageWriteback.XlrWbResponse.Facts");
         // Reading XlrWbFactResponse.Schema here can run that class's own FillSchema.
         column.ContainedRecordMeta = XlrWbFactResponse.Schema;
      }

      public ElredorIntegerAttribute CollectionId
      {
         get
         {
            return ((ElredorIntegerAttribute)(this[attributeOffset]));
         }
      }

      public XlrWriteBackStatusEnumerationAttribute ProcessStatus
      {
         get
         {
            return ((XlrWriteBackStatusEnumerationAttribute)(this[attributeOffset + 1]));
         }
      }

      public XlrWbFactResponse.ArrayAttribute Facts
      {
         get
         {
            return ((XlrWbFactResponse.ArrayAttribute)(this[attributeOffset + 2]));
         }
      }

      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public XlrWbResponse Aggregate
         {
            get
            {
               return ((XlrWbResponse)(GetValue()));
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

         public XlrWbResponseTable Table
         {
            get
            {
               // The cast matches the table class registered as TableType in FillSchema.
               return ((XlrWbResponseTable)(GetValue()));
            }
         }
      }
   }

   internal class XlrWbResponseTable : ElredorTypedDataTableBase
   {
      public XlrWbResponseTable() : base(XlrWbResponse.Schema)
      {
      }

      public void Add(XlrWbResponse row)
      {
         Rows.Add(row);
      }

      new public XlrWbResponse this[int index]
      {
         get { return ((XlrWbResponse)(Rows[index])); }
      }
   }

   internal class XlrWbResponseDataSet : ElredorTypedDataSetBase
   {
      private XlrWbResponseTable table;

      public XlrWbResponseDataSet() : base()
      {
         table = new XlrWbResponseTable();
         // Registering the created table keeps Tables and the XlrWbResponseTable property pointing
         // at the same instance.
         Tables.Add(table);
      }

      [Browsable(false)]
      public XlrWbResponseTable XlrWbResponseTable
      {
         get { return table; }
      }
   }

   internal class XlrWbResponseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrWbResponse Current
      {
         get
         {
            return (XlrWbResponse)CurrencyManager.Current;
         }
         set
         {
            // Moves the cursor to the given row by finding its index in the bound list. The row
            // has to be in that list for IndexOf to find it.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      public XlrWbResponse this[int index]
      {
         get
         {
            return (XlrWbResponse)CurrencyManager.List[index];
         }
      }
   }

}
