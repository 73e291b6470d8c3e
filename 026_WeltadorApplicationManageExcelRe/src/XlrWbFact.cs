/*
 * Defines the typed record for one fact in the XlrManageWriteback model. It is keyed by
 * CollectionId and MasterId and carries a text FactId, a WbStatus enumeration and a nested Sets
 * array whose elements use XlrWbSet's schema. XlrWbCollection's Facts array uses this schema for
 * its elements, so filling the collection schema fills this one, and this fill in turn fills
 * XlrWbSet's. The accessors read by position from attributeOffset, which the lazy Schema fill
 * sets. The table, data set and cursor types give typed storage, grouping and bound navigation.
 */
namespace Weltador.Application.ManageExcelReport
{
    using System;
    using System.ComponentModel;
    using Weltador.Elredor.Data;
    using Weltador.Elredor.Data.Typed;

    internal class XlrWbFact : ElredorLUEntityView
    {
        private static ElredorDataColumnCollection schema;
        /// <summary>
        /// Position of CollectionId in each row; only FillSchema sets it.
        /// </summary>
        private static int attributeOffset;

        /// <summary>
        /// Each new XlrWbFact forces the schema fill first, so the accessors never read an unset
        /// offset.
        /// </summary>
        public XlrWbFact() : base(Schema)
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
            
            tempSchema = new ElredorDataColumnCollection("XlrManageWriteback", "XlrWbFact", "XlrWbFact", ElredorLUEntityView.Schema);
            // Assigning early lets a re-entrant Schema read during the fill, such as one reached
            // through XlrWbSet.Schema, return this object instead of starting a second fill.
            schema = tempSchema;
            
            tempSchema.ObjectType = typeof(XlrWbFact);
            tempSchema.TableType = typeof(XlrWbFactTable);
            tempSchema.AggregateAttributeType = typeof(AggregateAttribute);
            tempSchema.ArrayAttributeType = typeof(ArrayAttribute);
            
            tempSchema.FormatString = "";
            tempSchema.TermPath = "XlrManageWriteback.XlrWbFact";
            // With 4 columns already held here, CollectionId would sit at 4, FactId at 6 and Sets
            // at 8.
            attributeOffset = tempSchema.Count;
            column = tempSchema.Add("CollectionId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbFact.CollectionId", 1);
            tempSchema.PrimaryKey.Add(column);
            column = tempSchema.Add("MasterId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbFact.MasterId", 2);
            // MasterId joins CollectionId in the key. FactId is not a key column, so facts are
            // told apart by collection and MasterId.
            tempSchema.PrimaryKey.Add(column);
            column = tempSchema.Add("FactId", ElredorAttributeType.Text, "XlrManageWriteback.XlrWbFact.FactId", 3);
            column = tempSchema.Add("WbStatus", ElredorAttributeType.Enumeration, "XlrManageWriteback.XlrWbFact.WbStatus", 4);
            // Uses the same enumeration type as XlrWbCollection.ProcessStatus.
            column.EnumerationType = typeof(XlrWriteBackStatusEnumerationAttribute);
            column = tempSchema.Add("Sets", ElredorAttributeType.Array, "XlrManageWriteback.XlrWbFact.Sets");
            // Reading XlrWbSet.Schema triggers that record's fill if it has not run. The array
            // column comes after the four scalar columns, so Sets sits at offset +4.
            column.ContainedRecordMeta = XlrWbSet.Schema;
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

        public ElredorTextAttribute FactId
        {
            get
            {
                return ((ElredorTextAttribute)(this[(attributeOffset + 2)]));
            }
        }

        public XlrWriteBackStatusEnumerationAttribute WbStatus
        {
            get
            {
                // WbStatus is the fourth column added; reordering the Add calls would break this
                // cast.
                return ((XlrWriteBackStatusEnumerationAttribute)(this[(attributeOffset + 3)]));
            }
        }

        public XlrWbSet.ArrayAttribute Sets
        {
            get
            {
                // The cast relies on the attribute at +4 being the nested XlrWbSet.ArrayAttribute
                // type.
                return ((XlrWbSet.ArrayAttribute)(this[(attributeOffset + 4)]));
            }
        }

        /// <summary>
        /// Typed view over the base GetValue and SetValue for a single XlrWbFact value.
        /// </summary>
        internal class AggregateAttribute : ElredorAggregateAttribute
        {
            public AggregateAttribute(ElredorDataColumn column) : 
                    base(column)
            {}

            public XlrWbFact Aggregate
            {
                get
                {
                    return ((XlrWbFact)(GetValue()));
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
            /// Reached when a record holds an array of facts, as XlrWbCollection.Facts does; the
            /// stored value must be an XlrWbFactTable.
            /// </summary>
            public XlrWbFactTable Table
            {
                get
                {
                    return ((XlrWbFactTable)(GetValue()));
                }
            }
        }
    }

    internal class XlrWbFactTable : ElredorTypedDataTableBase
    {
        public XlrWbFactTable() : 
                base(XlrWbFact.Schema)
        {}

        public void Add(XlrWbFact row)
        {
            base.Rows.Add(row);
        }

        public XlrWbFact this[int index]
        {
            get
            {
                return ((XlrWbFact)(Rows[index]));
            }
        }
    }

    internal class XlrWbFactDataSet : ElredorTypedDataSetBase
    {
        /// <summary>
        /// Created once in the constructor and added to Tables, so operations at data-set level see
        /// the same table the property returns.
        /// </summary>
        private XlrWbFactTable table;

        public XlrWbFactDataSet() : 
                base()
        {
            table = new XlrWbFactTable();
            Tables.Add(table);
        }

        [Browsable(false)]
        public XlrWbFactTable XlrWbFactTable
        {
            get
            {
                return table;
            }
        }
    }

    //To use cursors, add reference to Weltador.Elredor.Feature.dll
    internal class XlrWbFactCursor : Weltador.Elredor.Feature.ElredorDataTableCursorBase
    {
        /// <summary>
        /// A read throws InvalidCastException if the currency manager's current item is not an
        /// XlrWbFact.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XlrWbFact Current
        {
            get
            {
                return ((XlrWbFact)(CurrencyManager.Current));
            }
            set
            {
                CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
            }
        }

        public XlrWbFact this[int index]
        {
            get
            {
                return ((XlrWbFact)(CurrencyManager.List[index]));
            }
        }

        /// <summary>
        /// Appends to the bound list directly, with no typed table in between.
        /// </summary>
        void Add(XlrWbFact xlrWbFact)
        {
            CurrencyManager.List.Add(xlrWbFact);
        }
    }
}
