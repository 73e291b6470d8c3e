/*
 * Defines the typed record for one per-fact response in the XlrManageWriteback model. It is keyed
 * by CollectionId and MasterId and carries a WbStatus, a text WbMessage, a text FactId and a
 * nested Sets array whose elements use XlrWbSetResponse's schema. Its layout is like XlrWbFact's,
 * but it adds WbMessage and puts WbStatus before FactId, so columns with the same name sit at
 * different offsets in the two types. The lazy Schema fill sets attributeOffset for the six
 * accessors and also fills XlrWbSetResponse's schema. The table, data set and cursor types wrap
 * these rows.
 */
namespace Weltador.Application.ManageExcelReport
{
    using System;
    using System.ComponentModel;
    using Weltador.Elredor.Data;
    using Weltador.Elredor.Data.Typed;

    internal class XlrWbFactResponse : ElredorLUEntityView
    {
        private static ElredorDataColumnCollection schema;
        /// <summary>
        /// Starting index of this type's six columns in every row.
        /// </summary>
        private static int attributeOffset;

        /// <summary>
        /// Constructing through Schema makes sure the fill, and with it attributeOffset, is done
        /// before any accessor runs.
        /// </summary>
        public XlrWbFactResponse() : base(Schema)
        {}


        public static new ElredorDataColumnCollection Schema
        {
            get
            {
                if (schema == null) {
                    FillSchema();
                }
                
                return schema;
            }
        }

        private static void FillSchema()
        {
            ElredorDataColumnCollection tempSchema;
            ElredorDataColumn column;
            
            // The third argument is XlrWbFactResponse, as the other types would suggest.
            // The second and third arguments are the same here.
            tempSchema = new ElredorDataColumnCollection("XlrManageWriteback", "XlrWbFactResponse", "XlrWbFactResponse", ElredorLUEntityView.Schema);
            // Published before the columns are added, so a Schema read reached again during the
            // fill returns this partial collection.
            schema = tempSchema;
            
            tempSchema.ObjectType = typeof(XlrWbFactResponse);
            tempSchema.TableType = typeof(XlrWbFactResponseTable);
            tempSchema.AggregateAttributeType = typeof(AggregateAttribute);
            tempSchema.ArrayAttributeType = typeof(ArrayAttribute);
            
            tempSchema.FormatString = "";
            tempSchema.TermPath = "XlrManageWriteback.XlrWbFactResponse";
            // Taken before the first Add. With 4 columns already held, CollectionId would be at 4,
            // WbStatus at 6, FactId at 8 and Sets at 9.
            attributeOffset = tempSchema.Count;
            column = tempSchema.Add("CollectionId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbFactResponse.CollectionId", 1);
            tempSchema.PrimaryKey.Add(column);
            column = tempSchema.Add("MasterId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbFactResponse.MasterId", 2);
            // The composite key is CollectionId with MasterId, the same pair that keys XlrWbFact.
            tempSchema.PrimaryKey.Add(column);
            column = tempSchema.Add("WbStatus", ElredorAttributeType.Enumeration, "XlrManageWriteback.XlrWbFactResponse.WbStatus", 3);
            column.EnumerationType = typeof(XlrWriteBackStatusEnumerationAttribute);
            column = tempSchema.Add("WbMessage", ElredorAttributeType.Text, "XlrManageWriteback.XlrWbFactResponse.WbMessage", 4);
            // FactId is added fifth here but third in XlrWbFact, so copying between the two types
            // must use the named accessors, not raw offsets.
            column = tempSchema.Add("FactId", ElredorAttributeType.Text, "XlrManageWriteback.XlrWbFactResponse.FactId", 5);
            column = tempSchema.Add("Sets", ElredorAttributeType.Array, "XlrManageWriteback.XlrWbFactResponse.Sets");
            // Nested set responses use XlrWbSetResponse's schema, which is read here and filled if
            // not yet built.
            column.ContainedRecordMeta = XlrWbSetResponse.Schema;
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
                return ((ElredorIntegerAttribute)(this[(attributeOffset + 1)]));
            }
        }

        public XlrWriteBackStatusEnumerationAttribute WbStatus
        {
            get
            {
                // WbStatus sits at +2 here, one place earlier than in XlrWbFact.
                return ((XlrWriteBackStatusEnumerationAttribute)(this[(attributeOffset + 2)]));
            }
        }

        public ElredorTextAttribute WbMessage
        {
            get
            {
                // WbMessage has no counterpart column in XlrWbFact.
                return ((ElredorTextAttribute)(this[(attributeOffset + 3)]));
            }
        }

        public ElredorTextAttribute FactId
        {
            get
            {
                // FactId is at +4, after WbMessage.
                return ((ElredorTextAttribute)(this[(attributeOffset + 4)]));
            }
        }

        public XlrWbSetResponse.ArrayAttribute Sets
        {
            get
            {
                // The cast relies on the attribute at +5 being the nested
                // XlrWbSetResponse.ArrayAttribute type.
                return ((XlrWbSetResponse.ArrayAttribute)(this[(attributeOffset + 5)]));
            }
        }

        /// <summary>
        /// Typed wrapper for a single XlrWbFactResponse value through the base GetValue and
        /// SetValue.
        /// </summary>
        internal class AggregateAttribute : ElredorAggregateAttribute
        {
            public AggregateAttribute(ElredorDataColumn column) : 
                    base(column)
            {}

            public XlrWbFactResponse Aggregate
            {
                get
                {
                    return ((XlrWbFactResponse)(GetValue()));
                }
                set
                {
                    SetValue(value);
                }
            }
        }

        /// <summary>
        /// Registered as ArrayAttributeType; Table casts the stored value to XlrWbFactResponseTable
        /// for records that hold arrays of responses.
        /// </summary>
        internal class ArrayAttribute : ElredorArrayAttribute
        {
            public ArrayAttribute(ElredorDataColumn column) : 
                    base(column)
            {}

            public XlrWbFactResponseTable Table
            {
                get
                {
                    return ((XlrWbFactResponseTable)(GetValue()));
                }
            }
        }
    }

    /// <summary>
    /// The table's column layout is the record schema, filled on first use.
    /// </summary>
    internal class XlrWbFactResponseTable : ElredorTypedDataTableBase
    {
        public XlrWbFactResponseTable() : 
                base(XlrWbFactResponse.Schema)
        {}

        public void Add(XlrWbFactResponse row)
        {
            base.Rows.Add(row);
        }

        public XlrWbFactResponse this[int index]
        {
            get
            {
                return ((XlrWbFactResponse)(Rows[index]));
            }
        }
    }

    internal class XlrWbFactResponseDataSet : ElredorTypedDataSetBase
    {
        private XlrWbFactResponseTable table;

        /// <summary>
        /// Builds the single table this data set holds and registers it in Tables.
        /// </summary>
        public XlrWbFactResponseDataSet() : 
                base()
        {
            table = new XlrWbFactResponseTable();
            Tables.Add(table);
        }

        [Browsable(false)]
        public XlrWbFactResponseTable XlrWbFactResponseTable
        {
            get
            {
                return table;
            }
        }
    }

    //To use cursors, add reference to Weltador.Elredor.Feature.dll
    internal class XlrWbFactResponseCursor : Weltador.Elredor.Feature.ElredorDataTableCursorBase
    {
        /// <summary>
        /// The setter finds the row's index in the bound list and moves the currency position
        /// there; the getter casts the current item.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XlrWbFactResponse Current
        {
            get
            {
                return ((XlrWbFactResponse)(CurrencyManager.Current));
            }
            set
            {
                CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
            }
        }

        public XlrWbFactResponse this[int index]
        {
            get
            {
                return ((XlrWbFactResponse)(CurrencyManager.List[index]));
            }
        }

        /// <summary>
        /// Adds the row to the bound list rather than to a typed table.
        /// </summary>
        void Add(XlrWbFactResponse xlrWbFactResponse)
        {
            CurrencyManager.List.Add(xlrWbFactResponse);
        }
    }
}
