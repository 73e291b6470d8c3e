/*
 * Defines the typed record for a collection row in the XlrManageWriteback model. The row has a
 * CollectionId key, a ProcessStatus enumeration, a binary ClientFile, an IsModifiedWb flag, text
 * WbContent, and two nested arrays whose elements use the XlrWbFact and XlrWbContent schemas. A
 * lazily built static schema fixes the column order, and the typed accessors read attributes by
 * position from attributeOffset. The table, data set and cursor types wrap these rows for typed
 * storage, grouping and bound navigation. Filling this schema also fills the fact and content
 * schemas, because their metadata is read during the fill.
 */
namespace Weltador.Application.ManageExcelReport
{
    using System;
    using System.ComponentModel;
    using Weltador.Elredor.Data;
    using Weltador.Elredor.Data.Typed;

    internal class XlrWbCollection : ElredorLUEntityView
    {
        /// <summary>
        /// Shared by every instance and by XlrWbCollectionTable; it is null until the first Schema
        /// read, and later reads return it as it is.
        /// </summary>
        private static ElredorDataColumnCollection schema;
        /// <summary>
        /// Index of CollectionId in each row; the accessors add 0 to 6 to it. It is 0 until
        /// FillSchema runs, and constructing any instance makes it run through base(Schema).
        /// </summary>
        private static int attributeOffset;

        /// <summary>
        /// Passing Schema to the base constructor forces the lazy fill before any accessor can read
        /// attributeOffset.
        /// </summary>
        public XlrWbCollection() : base(Schema)
        {}


        public static new ElredorDataColumnCollection Schema
        {
            get
            {
                // The first read builds the schema; later reads go straight to the return.
                if (schema == null) {
                    FillSchema();
                }
                
                return schema;
            }
        }

        /// <summary>
        /// Registers the object, table, aggregate and array types for this record, then appends
        /// seven columns in the order the accessors' offsets assume.
        /// </summary>
        private static void FillSchema()
        {
            ElredorDataColumnCollection tempSchema;
            ElredorDataColumn column;
            
            tempSchema = new ElredorDataColumnCollection("XlrManageWriteback", "XlrWbCollection", "XlrWbCollection", ElredorLUEntityView.Schema);
            // The collection is published before any column is added, so a Schema read made during
            // the fill, such as one reached through a nested record's metadata, returns this
            // partial collection instead of calling FillSchema again.
            schema = tempSchema;
            
            tempSchema.ObjectType = typeof(XlrWbCollection);
            tempSchema.TableType = typeof(XlrWbCollectionTable);
            tempSchema.AggregateAttributeType = typeof(AggregateAttribute);
            tempSchema.ArrayAttributeType = typeof(ArrayAttribute);
            
            tempSchema.FormatString = "";
            tempSchema.TermPath = "XlrManageWriteback.XlrWbCollection";
            // Count is read before this type's columns are appended, so it equals the columns
            // already held. With 3 there, CollectionId lands at 3 and Contents at 9.
            attributeOffset = tempSchema.Count;
            column = tempSchema.Add("CollectionId", ElredorAttributeType.Integer, "XlrManageWriteback.XlrWbCollection.CollectionId", 1);
            // CollectionId alone forms this record's primary key.
            tempSchema.PrimaryKey.Add(column);
            column = tempSchema.Add("ProcessStatus", ElredorAttributeType.Enumeration, "XlrManageWriteback.XlrWbCollection.ProcessStatus", 2);
            column.EnumerationType = typeof(XlrWriteBackStatusEnumerationAttribute);
            column = tempSchema.Add("ClientFile", ElredorAttributeType.Binary, "XlrManageWriteback.XlrWbCollection.ClientFile", 3);
            column = tempSchema.Add("IsModifiedWb", ElredorAttributeType.Enumeration, "XlrManageWriteback.XlrWbCollection.IsModifiedWb", 4);
            column.EnumerationType = typeof(ElredorBooleanEnumerationAttribute);
            column = tempSchema.Add("WbContent", ElredorAttributeType.Text, "XlrManageWriteback.XlrWbCollection.WbContent", 5);
            column = tempSchema.Add("Facts", ElredorAttributeType.Array, "XlrManageWriteback.XlrWbCollection.Facts");
            // Reading XlrWbFact.Schema runs that type's lazy fill if it has not run yet, and that
            // fill in turn reads XlrWbSet.Schema.
            column.ContainedRecordMeta = XlrWbFact.Schema;
            column = tempSchema.Add("Contents", ElredorAttributeType.Array, "XlrManageWriteback.XlrWbCollection.Contents");
            column.ContainedRecordMeta = XlrWbContent.Schema;
        }

        public ElredorIntegerAttribute CollectionId
        {
            get
            {
                // Each accessor casts the attribute at a fixed position. Moving or inserting an
                // Add call in FillSchema shifts these positions and breaks the casts.
                return ((ElredorIntegerAttribute)(this[attributeOffset]));
            }
        }

        public XlrWriteBackStatusEnumerationAttribute ProcessStatus
        {
            get
            {
                return ((XlrWriteBackStatusEnumerationAttribute)(this[(attributeOffset + 1)]));
            }
        }

        public ElredorBinaryAttribute ClientFile
        {
            get
            {
                return ((ElredorBinaryAttribute)(this[(attributeOffset + 2)]));
            }
        }

        public ElredorBooleanEnumerationAttribute IsModifiedWb
        {
            get
            {
                return ((ElredorBooleanEnumerationAttribute)(this[(attributeOffset + 3)]));
            }
        }

        public ElredorTextAttribute WbContent
        {
            get
            {
                return ((ElredorTextAttribute)(this[(attributeOffset + 4)]));
            }
        }

        public XlrWbFact.ArrayAttribute Facts
        {
            get
            {
                // The cast holds only when the attribute at +5 is the nested ArrayAttribute type
                // that XlrWbFact's schema registers as its ArrayAttributeType.
                return ((XlrWbFact.ArrayAttribute)(this[(attributeOffset + 5)]));
            }
        }

        public XlrWbContent.ArrayAttribute Contents
        {
            get
            {
                return ((XlrWbContent.ArrayAttribute)(this[(attributeOffset + 6)]));
            }
        }

        /// <summary>
        /// Registered as AggregateAttributeType; Aggregate reads and writes a single
        /// XlrWbCollection through the base GetValue and SetValue.
        /// </summary>
        internal class AggregateAttribute : ElredorAggregateAttribute
        {
            public AggregateAttribute(ElredorDataColumn column) : 
                    base(column)
            {}

            public XlrWbCollection Aggregate
            {
                get
                {
                    return ((XlrWbCollection)(GetValue()));
                }
                set
                {
                    SetValue(value);
                }
            }
        }

        /// <summary>
        /// Registered as ArrayAttributeType. An array column of XlrWbCollection elements reaches
        /// its rows through Table, which casts the stored value to XlrWbCollectionTable.
        /// </summary>
        internal class ArrayAttribute : ElredorArrayAttribute
        {
            public ArrayAttribute(ElredorDataColumn column) : 
                    base(column)
            {}

            public XlrWbCollectionTable Table
            {
                get
                {
                    return ((XlrWbCollectionTable)(GetValue()));
                }
            }
        }
    }

    internal class XlrWbCollectionTable : ElredorTypedDataTableBase
    {
        /// <summary>
        /// The table's columns come from the same lazily built schema as the rows.
        /// </summary>
        public XlrWbCollectionTable() : 
                base(XlrWbCollection.Schema)
        {}

        /// <summary>
        /// The parameter type limits this method to XlrWbCollection rows, which go into the base
        /// Rows collection.
        /// </summary>
        public void Add(XlrWbCollection row)
        {
            base.Rows.Add(row);
        }

        public XlrWbCollection this[int index]
        {
            get
            {
                return ((XlrWbCollection)(Rows[index]));
            }
        }
    }

    /// <summary>
    /// Owns one XlrWbCollectionTable, which the constructor creates and registers in Tables; the
    /// property returns that same instance.
    /// </summary>
    internal class XlrWbCollectionDataSet : ElredorTypedDataSetBase
    {
        private XlrWbCollectionTable table;

        public XlrWbCollectionDataSet() : 
                base()
        {
            table = new XlrWbCollectionTable();
            Tables.Add(table);
        }

        [Browsable(false)]
        public XlrWbCollectionTable XlrWbCollectionTable
        {
            get
            {
                return table;
            }
        }
    }

    //To use cursors, add reference to Weltador.Elredor.Feature.dll
    internal class XlrWbCollectionCursor : Weltador.Elredor.Feature.ElredorDataTableCursorBase
    {
        /// <summary>
        /// Reads cast the currency manager's current item. Writes find the given row in the bound
        /// list with IndexOf and move the position there, so the row must already be in that list.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XlrWbCollection Current
        {
            get
            {
                return ((XlrWbCollection)(CurrencyManager.Current));
            }
            set
            {
                CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
            }
        }

        public XlrWbCollection this[int index]
        {
            get
            {
                return ((XlrWbCollection)(CurrencyManager.List[index]));
            }
        }

        /// <summary>
        /// Appends straight to the bound list instead of through a typed table.
        /// </summary>
        void Add(XlrWbCollection xlrWbCollection)
        {
            CurrencyManager.List.Add(xlrWbCollection);
        }
    }
}
