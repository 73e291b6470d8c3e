/*
 * Defines the typed row for the detail answer about one write-back set, along with its table, data
 * set and cursor. The schema is created lazily on the first Schema read and shared by every row
 * and table. Getters read values at fixed offsets from the first column this class adds. Unlike
 * the other response rows, this one has no nested array column. Its schema therefore refers to no
 * other row schema, only to the write-back status enumeration type.
 */
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Server answer with the detail of one write-back set (XlrWbResponseManager.GetXlrWbSetDetailResp).
   /// </summary>
   internal class XlrWbSetDetailResp : ElredorLUEntityView
   {
      /// <summary>
      /// One collection shared by all instances. It is filled on first use.
      /// </summary>
      private static ElredorDataColumnCollection schema;
      /// <summary>
      /// Where this class's columns begin. CollectionId sits here, then MasterId, SetId, WbStatus
      /// and WbMessage at +1 to +4.
      /// </summary>
      private static int attributeOffset;

      public XlrWbSetDetailResp() : base(Schema)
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
         // Assigning schema before adding any column makes a nested Schema read during the fill
         // return this collection instead of recursing.
         ElredorDataColumnCollection columns = schema = new ElredorDataColumnCollection("XlrManageWriteback", "XlrWbSetDetailResp", "XlrManageWriteback", ElredorLUEntityView.Schema);
         columns.ObjectType = typeof(XlrWbSetDetailResp);
         columns.TableType = typeof(XlrWbSetDetailRespTable);
         columns.AggregateAttributeType = typeof(AggregateAttribute);
         columns.ArrayAttributeType = typeof(ArrayAttribute);
         columns.FormatString = "";
         columns.TermPath = "XlrManageWriteback.XlrWbSetDetailResp";
         // Recorded before the own columns are added. If 4 columns already exist, WbStatus ends up
         // at 7 and WbMessage at 8. The getters rely on the Add order staying as it is.
         attributeOffset = columns.Count;

         ElredorDataColumn column;
         column = columns.Add("CollectionId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbSetDetailResp.CollectionId", 1);
         columns.PrimaryKey.Add(column);
         column = columns.Add("MasterId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbSetDetailResp.MasterId", 2);
         columns.PrimaryKey.Add(column);
         column = columns.Add("SetId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbSetDetailResp.SetId", 3);
         // The three integer columns form a composite key identifying one set within one master of
         // one collection.
         columns.PrimaryKey.Add(column);
         column = columns.Add("WbStatus", ElredorAttributeType.Enumeration, "XlrManageWriteback.XlrWbSetDetailResp.WbStatus", 4);
         // The status column's values are read through XlrWriteBackStatusEnumerationAttribute,
         // which is why the WbStatus getter can cast to it.
         column.EnumerationType = typeof(XlrWriteBackStatusEnumerationAttribute);
         // The result of this Add is not used further because the text column needs no extra
         // settings.
         column = columns.Add("WbMessage", ElredorAttributeType.Text, "XlrManageWriteback.XlrWbSetDetailResp.WbMessage", 5);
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
            // The offset +3 matches WbStatus being the fourth column added in FillSchema.
            return ((XlrWriteBackStatusEnumerationAttribute)(this[attributeOffset + 3]));
         }
      }

      public ElredorTextAttribute WbMessage
      {
         get
         {
            // The offset +4 matches WbMessage being the fifth and last column added.
            return ((ElredorTextAttribute)(this[attributeOffset + 4]));
         }
      }

      internal class AggregateAttribute : ElredorAggregateAttribute
      {
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }

         public XlrWbSetDetailResp Aggregate
         {
            get
            {
               return ((XlrWbSetDetailResp)(GetValue()));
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

         public XlrWbSetDetailRespTable Table
         {
            get
            {
               // The cast depends on TableType being XlrWbSetDetailRespTable, as set in
               // FillSchema.
               return ((XlrWbSetDetailRespTable)(GetValue()));
            }
         }
      }
   }

   internal class XlrWbSetDetailRespTable : ElredorTypedDataTableBase
   {
      public XlrWbSetDetailRespTable() : base(XlrWbSetDetailResp.Schema)
      {
      }

      public void Add(XlrWbSetDetailResp row)
      {
         Rows.Add(row);
      }

      new public XlrWbSetDetailResp this[int index]
      {
         get { return ((XlrWbSetDetailResp)(Rows[index])); }
      }
   }

   internal class XlrWbSetDetailRespDataSet : ElredorTypedDataSetBase
   {
      private XlrWbSetDetailRespTable table;

      public XlrWbSetDetailRespDataSet() : base()
      {
         table = new XlrWbSetDetailRespTable();
         // The table built here is the one held in the field and the one placed in Tables.
         Tables.Add(table);
      }

      [Browsable(false)]
      public XlrWbSetDetailRespTable XlrWbSetDetailRespTable
      {
         get { return table; }
      }
   }

   internal class XlrWbSetDetailRespCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public XlrWbSetDetailResp Current
      {
         get
         {
            return (XlrWbSetDetailResp)CurrencyManager.Current;
         }
         set
         {
            // Positions the cursor on the given detail row by looking up its index in the list.
            // The row must belong to that list.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }

      public XlrWbSetDetailResp this[int index]
      {
         get
         {
            return (XlrWbSetDetailResp)CurrencyManager.List[index];
         }
      }
   }

}
