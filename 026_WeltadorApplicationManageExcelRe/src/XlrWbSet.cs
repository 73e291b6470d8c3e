/*
 * Defines the typed row for one write-back set, plus its table, data set and cursor. The column
 * layout is built once, on the first read of Schema. Constructors and the table class hand that
 * layout to their base. The getters locate each value by an offset recorded during the build. The
 * Items column nests XlrWbItem rows, so the first build here also reads XlrWbItem.Schema.
 */
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// One write-back set of a fact, held in XlrWbFact.Sets.
   /// </summary>
   internal class XlrWbSet : ElredorLUEntityView
   {
      /// <summary>
      /// Static and shared by all rows. It is null until FillSchema runs.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Index of CollectionId within the row. MasterId, SetId and Items follow at +1, +2 and +3.
      /// </summary>
      private static int attributeOffset;

      public XlrWbSet() : base(Schema)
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
         // The field is set before columns are added, so re-entering Schema during the fill sees
         // this collection and does not build another.
         ElredorDataColumnCollection columns = schema = new ElredorDataColumnCollection("XlrManageWriteback", "XlrWbSet", "XlrManageWriteback", ElredorLUEntityView.Schema);
         columns.ObjectType = typeof(XlrWbSet);
         columns.TableType = typeof(XlrWbSetTable);
         columns.AggregateAttributeType = typeof(AggregateAttribute);
         columns.ArrayAttributeType = typeof(ArrayAttribute);
         columns.FormatString = "";
         columns.TermPath = "XlrManageWriteback.XlrWbSet";
         // The offset is captured before this class's own columns exist. With 4 columns already
         // present, CollectionId is 4 and Items is 7. Reordering the Add calls below would break
         // the getter offsets.
         attributeOffset = columns.Count;

         ElredorDataColumn column;
         column = columns.Add("CollectionId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbSet.CollectionId", 1);
         columns.PrimaryKey.Add(column);
         column = columns.Add("MasterId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbSet.MasterId", 2);
         columns.PrimaryKey.Add(column);
         column = columns.Add("SetId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbSet.SetId", 3);
         // CollectionId, MasterId and SetId together form the key, so two sets may share a
         // collection and master as long as their SetId differs.
         columns.PrimaryKey.Add(column);
         column = columns.Add("Items", ElredorAttributeType.Array, "XlrManageWriteback.XlrWbSet.Items");
         // The nested rows use XlrWbItem's layout. That class's schema is built here if no one has
         // read it yet.
         column.ContainedRecordMeta = XlrWbItem.Schema;
      }

      public ElredorIntegerAttribute CollectionId
      {
         get
         {
            return ((ElredorIntegerAttribute)(this[attributeOffset]));
         }
      }

      public ElredorIntegerAttribute MasterId
      {
         get
         {
            return ((ElredorIntegerAttribute)(this[attributeOffset + 1]));
         }
      }

      public ElredorIntegerAttribute SetId
      {
         get
         {
            return ((ElredorIntegerAttribute)(this[attributeOffset + 2]));
         }
      }

      public XlrWbItem.ArrayAttribute Items
      {
         get
         {
            return ((XlrWbItem.ArrayAttribute)(this[attributeOffset + 3]));
         }
      }

      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public XlrWbSet Aggregate
         {
            get
            {
               return ((XlrWbSet)(GetValue()));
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

         public XlrWbSetTable Table
         {
            get
            {
               // Returns the stored value as the table type named by TableType in FillSchema.
               return ((XlrWbSetTable)(GetValue()));
            }
         }
      }
   }

   internal class XlrWbSetTable : ElredorTypedDataTableBase
   {
      public XlrWbSetTable() : base(XlrWbSet.Schema)
      {
      }

      public void Add(XlrWbSet row)
      {
         Rows.Add(row);
      }

      new public XlrWbSet this[int index]
      {
         get { return ((XlrWbSet)(Rows[index])); }
      }
   }

   internal class XlrWbSetDataSet : ElredorTypedDataSetBase
   {
      private XlrWbSetTable table;

      public XlrWbSetDataSet() : base()
      {
         table = new XlrWbSetTable();
         // The same table object is kept in the field and added to Tables, so both views stay in
         // step.
         Tables.Add(table);
      }

      [Browsable(false)]
      public XlrWbSetTable XlrWbSetTable
      {
         get { return table; }
      }
   }

   internal class XlrWbSetCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrWbSet Current
      {
         get
         {
            return (XlrWbSet)CurrencyManager.Current;
         }
         set
         {
            // Selects the given set by its position in the bound list. A row absent from the list
            // is not found by IndexOf.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      public XlrWbSet this[int index]
      {
         get
         {
            return (XlrWbSet)CurrencyManager.List[index];
         }
      }
   }

}
