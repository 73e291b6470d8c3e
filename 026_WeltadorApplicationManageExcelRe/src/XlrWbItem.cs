/*
 * Defines the typed record for one writeback item in the XlrManageWriteback model. It is keyed by
 * four columns, CollectionId, MasterId, SetId and the text ItemId, and carries a text DataType,
 * two Boolean flags and a text WriteBackIdentity. Unlike the collection, fact and response records
 * it has no nested array, so filling its schema reads no other record's schema. Schema is built
 * lazily and sets attributeOffset, from which the eight accessors read at positions 0 to 7. The
 * table, data set and cursor types wrap these rows for typed storage, grouping and bound
 * navigation.
 */
namespace Weltador.Application.ManageExcelReport
{
    using System;
    using System.ComponentModel;
    using Weltador.Elredor.Data;
    using Weltador.Elredor.Data.Typed;

    internal class XlrWbItem : ElredorLUEntityView
    {
        private static ElredorDataColumnCollection schema;
        /// <summary>
        /// Index of CollectionId; the accessors add 0 through 7 to it.
        /// </summary>
        private static int attributeOffset;

        /// <summary>
        /// Passing Schema runs the fill before any accessor reads attributeOffset.
        /// </summary>
        public XlrWbItem() : base(Schema)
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
            
            tempSchema = new ElredorDataColumnCollection("XlrManageWriteback", "XlrWbItem", "XlrWbItem", ElredorLUEntityView.Schema);
            // Set before the columns are added, so a Schema read during the fill returns this
            // collection instead of starting the fill again.
            schema = tempSchema;
            
            tempSchema.ObjectType = typeof(XlrWbItem);
            tempSchema.TableType = typeof(XlrWbItemTable);
            tempSchema.AggregateAttributeType = typeof(AggregateAttribute);
            tempSchema.ArrayAttributeType = typeof(ArrayAttribute);
            
            tempSchema.FormatString = "";
            tempSchema.TermPath = "XlrManageWriteback.XlrWbItem";
            // With 2 columns already held at this point, CollectionId is at 2, ItemId at 5 and
            // WriteBackIdentity at 9.
            attributeOffset = tempSchema.Count;
            column = tempSchema.Add("CollectionId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbItem.CollectionId", 1);
            tempSchema.PrimaryKey.Add(column);
            column = tempSchema.Add("MasterId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbItem.MasterId", 2);
            tempSchema.PrimaryKey.Add(column);
            column = tempSchema.Add("SetId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbItem.SetId", 3);
            tempSchema.PrimaryKey.Add(column);
            column = tempSchema.Add("ItemId", ElredorAttributeType.Text, "XlrManageWriteback.XlrWbItem.ItemId", 4);
            // ItemId completes the four-column key: CollectionId, MasterId and SetId alone do not
            // identify an item, so items in the same set must differ by ItemId.
            tempSchema.PrimaryKey.Add(column);
            // From DataType on, no column is part of the key.
            column = tempSchema.Add("DataType", ElredorAttributeType.Text, "XlrManageWriteback.XlrWbItem.DataType", 5);
            // These two flags use the plain ElredorBool type, not the Boolean enumeration that
            // XlrWbCollection.IsModifiedWb uses.
            column = tempSchema.Add("IsFactItem", ElredorAttributeType.Boolean, "XlrManageWriteback.XlrWbItem.IsFactItem", 6);
            column = tempSchema.Add("IsUniqueItem", ElredorAttributeType.Boolean, "XlrManageWriteback.XlrWbItem.IsUniqueItem", 7);
            column = tempSchema.Add("WriteBackIdentity", ElredorAttributeType.Text, "XlrManageWriteback.XlrWbItem.WriteBackIdentity", 8);
        }

		/// <summary>
		/// All eight accessors depend on the Add order in FillSchema. Adding a column anywhere but
		/// the end shifts every later offset.
		/// </summary>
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

        public ElredorIntegerAttribute SetId
        {
            get
            {
                return ((ElredorIntegerAttribute)(this[(attributeOffset + 2)]));
            }
        }

        public ElredorTextAttribute ItemId
        {
            get
            {
                return ((ElredorTextAttribute)(this[(attributeOffset + 3)]));
            }
        }
        public ElredorTextAttribute DataType
        {
            get
            {
                return ((ElredorTextAttribute)(this[(attributeOffset + 4)]));
            }
        }

        /// <summary>
        /// Casting to ElredorBoolAttribute ties this accessor to the Boolean attribute kind
        /// declared for the column. Changing that kind would need a matching change here and in
        /// IsUniqueItem.
        /// </summary>
        public ElredorBoolAttribute IsFactItem
        {
            get
            {
                return ((ElredorBoolAttribute)(this[(attributeOffset + 5)]));
            }
        }

        public ElredorBoolAttribute IsUniqueItem
        {
            get
            {
                return ((ElredorBoolAttribute)(this[(attributeOffset + 6)]));
            }
        }

        public ElredorTextAttribute WriteBackIdentity
        {
            get
            {
                // Last column, at +7; appending new columns after it leaves all existing offsets
                // as they are.
                return ((ElredorTextAttribute)(this[(attributeOffset + 7)]));
            }
        }

        /// <summary>
        /// Typed access to a single XlrWbItem value through the base GetValue and SetValue.
        /// </summary>
        internal class AggregateAttribute : ElredorAggregateAttribute
        {
            public AggregateAttribute(ElredorDataColumn column) : 
                    base(column)
            {}

            public XlrWbItem Aggregate
            {
                get
                {
                    return ((XlrWbItem)(GetValue()));
                }
                set
                {
                    SetValue(value);
                }
            }
        }

        /// <summary>
        /// Registered as ArrayAttributeType; Table casts the stored value to XlrWbItemTable for
        /// records that hold arrays of items.
        /// </summary>
        internal class ArrayAttribute : ElredorArrayAttribute
        {
            public ArrayAttribute(ElredorDataColumn column) : 
                    base(column)
            {}

            public XlrWbItemTable Table
            {
                get
                {
                    return ((XlrWbItemTable)(GetValue()));
                }
            }
        }
    }

    internal class XlrWbItemTable : ElredorTypedDataTableBase
    {
        /// <summary>
        /// Shares the row schema, so the table's columns follow the same order as the accessors.
        /// </summary>
        public XlrWbItemTable() : 
                base(XlrWbItem.Schema)
        {}

        public void Add(XlrWbItem row)
        {
            base.Rows.Add(row);
        }

        public XlrWbItem this[int index]
        {
            get
            {
                return ((XlrWbItem)(Rows[index]));
            }
        }
    }

    /// <summary>
    /// Holds exactly one XlrWbItemTable, created and added to Tables by the constructor.
    /// </summary>
    internal class XlrWbItemDataSet : ElredorTypedDataSetBase
    {
        private XlrWbItemTable table;

        public XlrWbItemDataSet() : 
                base()
        {
            table = new XlrWbItemTable();
            Tables.Add(table);
        }

        [Browsable(false)]
        public XlrWbItemTable XlrWbItemTable
        {
            get
            {
                return table;
            }
        }
    }

    //To use cursors, add reference to Weltador.Elredor.Feature.dll
    internal class XlrWbItemCursor : Weltador.Elredor.Feature.ElredorDataTableCursorBase
    {
        /// <summary>
        /// The setter selects a row by its IndexOf position in the bound list, so the row must
        /// already be in that list.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XlrWbItem Current
        {
            get
            {
                return ((XlrWbItem)(CurrencyManager.Current));
            }
            set
            {
                CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
            }
        }

        public XlrWbItem this[int index]
        {
            get
            {
                return ((XlrWbItem)(CurrencyManager.List[index]));
            }
        }

        /// <summary>
        /// Adds directly to the bound list, not through a typed table.
        /// </summary>
        void Add(XlrWbItem xlrWbItem)
        {
            CurrencyManager.List.Add(xlrWbItem);
        }
    }
}
