/*
 * Defines the typed row for the server's answer about one write-back set, with its table, data set
 * and cursor. It combines the set key, a status and message, and the set's items as nested
 * XlrWbItem rows. The schema is created on the first Schema read, and each getter reads at a fixed
 * offset from the first own column. Building this schema also reads XlrWbItem.Schema for the
 * nested items.
 */
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Server answer for one write-back set, held in XlrWbFactResponse.Sets.
   /// </summary>
   internal class XlrWbSetResponse : ElredorLUEntityView
   {
      /// <summary>
      /// Static and shared by every row and table of this type. It is null until the first Schema
      /// read.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Index of CollectionId, the first added column. The getters below use offsets +0 through +5
      /// from here.
      /// </summary>
      private static int attributeOffset;

      public XlrWbSetResponse() : base(Schema)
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
         // The collection is stored in the field before any column is added, so a Schema read
         // during the fill gets it rather than triggering another build.
         ElredorDataColumnCollection columns = schema = new ElredorDataColumnCollection("XlrManageWriteback", "XlrWbSetResponse", "XlrManageWriteback", ElredorLUEntityView.Schema);
         columns.ObjectType = typeof(XlrWbSetResponse);
         columns.TableType = typeof(XlrWbSetResponseTable);
         columns.AggregateAttributeType = typeof(AggregateAttribute);
         columns.ArrayAttributeType = typeof(ArrayAttribute);
         columns.FormatString = "";
         columns.TermPath = "XlrManageWriteback.XlrWbSetResponse";
         // Captured before the own columns are added. If the collection starts with 4 columns,
         // CollectionId is 4, WbStatus 7, WbMessage 8 and Items 9. Changing the Add order would
         // misalign every getter cast.
         attributeOffset = columns.Count;

         ElredorDataColumn column;
         column = columns.Add("CollectionId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbSetResponse.CollectionId", 1);
         columns.PrimaryKey.Add(column);
         column = columns.Add("MasterId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbSetResponse.MasterId", 2);
         columns.PrimaryKey.Add(column);
         column = columns.Add("SetId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbSetResponse.SetId", 3);
         // CollectionId, MasterId and SetId together form the key of one set response.
         columns.PrimaryKey.Add(column);
         column = columns.Add("WbStatus", ElredorAttributeType.Enumeration, "XlrManageWriteback.XlrWbSetResponse.WbStatus", 4);
         // Ties the status column to XlrWriteBackStatusEnumerationAttribute, the type the WbStatus
         // getter casts to.
         column.EnumerationType = typeof(XlrWriteBackStatusEnumerationAttribute);
         column = columns.Add("WbMessage", ElredorAttributeType.Text, "XlrManageWriteback.XlrWbSetResponse.WbMessage", 5);
         column = columns.Add("Items", ElredorAttributeType.Array, "XlrManageWriteback.XlrWbSetResponse.Items");
         // Items uses the same XlrWbItem layout as XlrWbSet.Items, so both hold rows of the same
         // shape.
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

      public XlrWriteBackStatusEnumerationAttribute WbStatus
      {
         get
         {
            return ((XlrWriteBackStatusEnumerationAttribute)(this[attributeOffset + 3]));
         }
      }

      public ElredorTextAttribute WbMessage
      {
         get
         {
            return ((ElredorTextAttribute)(this[attributeOffset + 4]));
         }
      }

      public XlrWbItem.ArrayAttribute Items
      {
         get
         {
            // The offset +5 matches Items being the sixth column added, right after WbMessage.
            return ((XlrWbItem.ArrayAttribute)(this[attributeOffset + 5]));
         }
      }

      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public XlrWbSetResponse Aggregate
         {
            get
            {
               return ((XlrWbSetResponse)(GetValue()));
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

         public XlrWbSetResponseTable Table
         {
            get
            {
               // The stored value is cast to the table class registered as TableType.
               return ((XlrWbSetResponseTable)(GetValue()));
            }
         }
      }
   }

   internal class XlrWbSetResponseTable : ElredorTypedDataTableBase
   {
      public XlrWbSetResponseTable() : base(XlrWbSetResponse.Schema)
      {
      }

      public void Add(XlrWbSetResponse row)
      {
         Rows.Add(row);
      }

      new public XlrWbSetResponse this[int index]
      {
         get { return ((XlrWbSetResponse)(Rows[index])); }
      }
   }

   internal class XlrWbSetResponseDataSet : ElredorTypedDataSetBase
   {
      private XlrWbSetResponseTable table;

      public XlrWbSetResponseDataSet() : base()
      {
         table = new XlrWbSetResponseTable();
         // One table instance serves both the field and the data set's Tables collection.
         Tables.Add(table);
      }

      [Browsable(false)]
      public XlrWbSetResponseTable XlrWbSetResponseTable
      {
         get { return table; }
      }
   }

   internal class XlrWbSetResponseCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrWbSetResponse Current
      {
         get
         {
            return (XlrWbSetResponse)CurrencyManager.Current;
         }
         set
         {
            // Moves the cursor to the given set response by finding its index in the bound list.
            // The row must be one of the listed rows.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      public XlrWbSetResponse this[int index]
      {
         get
         {
            return (XlrWbSetResponse)CurrencyManager.List[index];
         }
      }
   }

}
