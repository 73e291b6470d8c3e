/*
 * Defines the typed record for one content part in the XlrManageWriteback model. It is keyed by
 * CollectionId and PartNo and carries a single text column, WbFile. XlrWbCollection uses this
 * schema as the element metadata of its Contents array, so filling the collection schema fills
 * this one. The lazy Schema fill sets the offset that the three accessors read from. The table,
 * data set and cursor types wrap these rows for storage, grouping and bound navigation.
 */
namespace Weltador.Application.ManageExcelReport
{
    using System;
    using System.ComponentModel;
    using Weltador.Elredor.Data;
    using Weltador.Elredor.Data.Typed;

    internal class XlrWbContent : ElredorLUEntityView
    {
        private static ElredorDataColumnCollection schema;
        /// <summary>
        /// Index of CollectionId; PartNo and WbFile follow at +1 and +2, matching the order of the
        /// Add calls.
        /// </summary>
        private static int attributeOffset;

        /// <summary>
        /// Constructing through Schema makes sure attributeOffset is set before any accessor runs.
        /// </summary>
        public XlrWbContent() : base(Schema)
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
            
            tempSchema = new ElredorDataColumnCollection("XlrManageWriteback", "XlrWbContent", "XlrWbContent", ElredorLUEntityView.Schema);
            // Set before the columns are added, so a nested Schema read during the fill returns
            // this collection instead of recursing.
            schema = tempSchema;
            
            tempSchema.ObjectType = typeof(XlrWbContent);
            tempSchema.TableType = typeof(XlrWbContentTable);
            tempSchema.AggregateAttributeType = typeof(AggregateAttribute);
            tempSchema.ArrayAttributeType = typeof(ArrayAttribute);
            
            tempSchema.FormatString = "";
            tempSchema.TermPath = "XlrManageWriteback.XlrWbContent";
            // If 5 columns are already held at this point, CollectionId sits at 5, PartNo at 6 and
            // WbFile at 7.
            attributeOffset = tempSchema.Count;
            column = tempSchema.Add("CollectionId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbContent.CollectionId", 1);
            tempSchema.PrimaryKey.Add(column);
            column = tempSchema.Add("PartNo", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbContent.PartNo", 2);
            // The key is composite: a row is identified by the pair of CollectionId and PartNo, so
            // parts of the same collection must differ in PartNo.
            tempSchema.PrimaryKey.Add(column);
            // This record has no array column, so its fill reads no other record's Schema.
            column = tempSchema.Add("WbFile", ElredorAttributeType.Text, "XlrManageWriteback.XlrWbContent.WbFile", 3);
        }
        
        public ElredorIntegerAttribute CollectionId
        {
            get
            {
                return ((ElredorIntegerAttribute)(this[attributeOffset]));
            }
        }

        public ElredorIntegerAttribute PartNo
        {
            get
            {
                return ((ElredorIntegerAttribute)(this[(attributeOffset + 1)]));
            }
        }

        public ElredorTextAttribute WbFile
        {
            get
            {
                // Offset +2 relies on WbFile being the third column added after attributeOffset
                // was taken.
                return ((ElredorTextAttribute)(this[(attributeOffset + 2)]));
            }
        }

        internal class AggregateAttribute : ElredorAggregateAttribute
        {
            public AggregateAttribute(ElredorDataColumn column) : 
                    base(column)
            {}

            /// <summary>
            /// Typed access to a single XlrWbContent value through the base GetValue and SetValue.
            /// </summary>
            public XlrWbContent Aggregate
            {
                get
                {
                    return ((XlrWbContent)(GetValue()));
                }
                set
                {
                    SetValue(value);
                }
            }
        }

        internal class ArrayAttribute : ElredorArrayAttribute
        {
            public ArrayAttribute(ElredorDataColumn column) : 
                    base(column)
            {}

            /// <summary>
            /// Used when a record declares an array of XlrWbContent, as XlrWbCollection.Contents
            /// does; the cast expects the stored value to be an XlrWbContentTable.
            /// </summary>
            public XlrWbContentTable Table
            {
                get
                {
                    return ((XlrWbContentTable)(GetValue()));
                }
            }
        }
    }

    internal class XlrWbContentTable : ElredorTypedDataTableBase
    {
        public XlrWbContentTable() : 
                base(XlrWbContent.Schema)
        {}

        public void Add(XlrWbContent row)
        {
            base.Rows.Add(row);
        }

        public XlrWbContent this[int index]
        {
            get
            {
                return ((XlrWbContent)(Rows[index]));
            }
        }
    }

    internal class XlrWbContentDataSet : ElredorTypedDataSetBase
    {
        /// <summary>
        /// Created once in the constructor and added to Tables; the property exposes it without
        /// making another.
        /// </summary>
        private XlrWbContentTable table;

        public XlrWbContentDataSet() : 
                base()
        {
            table = new XlrWbContentTable();
            Tables.Add(table);
        }

        [Browsable(false)]
        public XlrWbContentTable XlrWbContentTable
        {
            get
            {
                return table;
            }
        }
    }

    //To use cursors, add reference to Weltador.Elredor.Feature.dll
    internal class XlrWbContentCursor : Weltador.Elredor.Feature.ElredorDataTableCursorBase
    {
        /// <summary>
        /// Selecting a row works by its index in the bound list, found with IndexOf; reading casts
        /// the current item to XlrWbContent.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XlrWbContent Current
        {
            get
            {
                return ((XlrWbContent)(CurrencyManager.Current));
            }
            set
            {
                CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
            }
        }

        public XlrWbContent this[int index]
        {
            get
            {
                return ((XlrWbContent)(CurrencyManager.List[index]));
            }
        }

        void Add(XlrWbContent xlrWbContent)
        {
            CurrencyManager.List.Add(xlrWbContent);
        }
    }
}
