/*
 * Defines a four-column record of text values (TemplateId, Description, FileName and Version),
 * with a table, a data set and a cursor over it. The schema is filled once, on the first read of
 * Schema. Each column gets Flags set to 0, and the typed properties read attributes by index from
 * attributeOffset in Add order. These field names also appear in XlrTemplate and XlrTemplateFile,
 * but no column here links to either of those schemas.
 */
using System;
using System.Collections.Generic;
using Weltador.Elredor.Security;
using Weltador.Elredor.Feature;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using System.ComponentModel;

namespace Weltador.Application.ManageExcelReport
{
    #region XlrTemplateBasic

    /// <summary>
    /// Read-only style summary of a template. It derives from ElredorView, not ElredorLUEntityView, and
    /// declares no primary key column.
    /// </summary>
    internal class XlrTemplateBasic : ElredorView
    {
        #region Constructor

        public XlrTemplateBasic() : 
        base(Schema)
        {
        }

        #endregion



        #region Schema

        /// <summary>
        /// Stays null until the first read of Schema. After that it holds the single shared column
        /// collection.
        /// </summary>
        static ElredorDataColumnCollection schema = null;
        /// <summary>
        /// Count of columns taken over from ElredorView.Schema before the four text columns are
        /// added. For example, with 3 base columns, TemplateId is at index 3 and Version at 6.
        /// </summary>
        static int attributeOffset;
        

        public static ElredorDataColumnCollection Schema
        {
            get
            {
                if (schema == null)
                {
                    FillSchema();
                }
                return schema;
            }
        }

        static void FillSchema()
        {
            // The third argument is the four-letter text "null", not a null reference. schema is
            // assigned before any columns are added, so a read of Schema during this call returns
            // the partial collection.
            ElredorDataColumnCollection columns = schema = new ElredorDataColumnCollection("ManageExcelReport", "XlrTemplateBasic", "null", ElredorView.Schema);
            columns.ObjectType       = typeof(XlrTemplateBasic);
            columns.TableType        = typeof(XlrTemplateBasicTable);
            columns.AggregateAttributeType = typeof(AggregateAttribute);
            columns.ArrayAttributeType = typeof(ArrayAttribute);
            columns.FormatString     = "";
            columns.TermPath         = "ManageExcelReport.XlrTemplateBasic";
            // Taken before the first Add, so attributeOffset indexes TemplateId.
            attributeOffset = columns.Count;

            ElredorDataColumn column;
            column = columns.Add("TemplateId", ElredorAttributeType.Text, "ManageExcelReport.XlrTemplateBasic.TemplateId", 1);
            // Flags is set to 0 on each of the four columns. The other schemas in these files
            // never assign Flags, so this is where their column settings differ.
            column.Flags = 0;
            
            column = columns.Add("Description", ElredorAttributeType.Text, "ManageExcelReport.XlrTemplateBasic.Description", 2);
            column.Flags = 0;
            
            column = columns.Add("FileName", ElredorAttributeType.Text, "ManageExcelReport.XlrTemplateBasic.FileName", 3);
            column.Flags = 0;
            
            column = columns.Add("Version", ElredorAttributeType.Text, "ManageExcelReport.XlrTemplateBasic.Version", 4);
            column.Flags = 0;
        }

        #endregion

        #region Attribute Properties

        /// <summary>
        /// The getters use offsets 0 to 3 in the order the columns are added. Reordering the Add
        /// calls moves every index.
        /// </summary>
        public ElredorTextAttribute TemplateId
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset]));
            }
        }
        
        public ElredorTextAttribute Description
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 1]));
            }
        }
        
        public ElredorTextAttribute FileName
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 2]));
            }
        }
        
        public ElredorTextAttribute Version
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 3]));
            }
        }
        #endregion


        #region Aggregates and Arrays

        /// <summary>
        /// Registered as AggregateAttributeType. It gives typed get and set access to one
        /// XlrTemplateBasic held as an aggregate column.
        /// </summary>
        internal class AggregateAttribute : ElredorAggregateAttribute
        {
            public AggregateAttribute(ElredorDataColumn column) :
            base(column)
            {

            }

            public XlrTemplateBasic Aggregate
            {
                get
                {
                    return ((XlrTemplateBasic)(GetValue()));
                }
                set
                {
                    SetValue(value);
                }
            }

        }
        /// <summary>
        /// Registered as ArrayAttributeType. Table returns contained rows as an
        /// XlrTemplateBasicTable, read-only.
        /// </summary>
        internal class ArrayAttribute : ElredorArrayAttribute
        {
            public ArrayAttribute(ElredorDataColumn column) :
            base(column)
            {

            }
            public XlrTemplateBasicTable Table
            {
                get
                {
                    return ((XlrTemplateBasicTable)(GetValue()));
                }
            }

        }

        #endregion
    }

    #endregion

    #region XlrTemplateBasicTable

    /// <summary>
    /// Built on XlrTemplateBasic.Schema. Add and the indexer only cast over the inherited Rows.
    /// </summary>
    internal class XlrTemplateBasicTable : ElredorTypedDataTableBase
    {
        public XlrTemplateBasicTable() : 
        base(XlrTemplateBasic.Schema)
        {
        }

        #region Collection Acess

        public void Add(XlrTemplateBasic row)
        {
            Rows.Add(row);
        }

        public XlrTemplateBasic this[int index]
        {
            get
            {
                return ((XlrTemplateBasic)(this.Rows[index]));
            }
        }

        #endregion

    }

    #endregion

    #region XlrTemplateBasicDataSet
    
    internal class XlrTemplateBasicDataSet :  ElredorTypedDataSetBase
    {
        private XlrTemplateBasicTable table;

        /// <summary>
        /// Creates one XlrTemplateBasicTable and registers it in Tables. The property below returns
        /// that instance.
        /// </summary>
        public XlrTemplateBasicDataSet()
        {
	        this.table = new XlrTemplateBasicTable();
            Tables.Add(table);
        }
        
        [
        Browsable(false)
        ]
        public XlrTemplateBasicTable XlrTemplateBasicTable
        {
	        get
	        {
		        return table;
	        }
        }
        
    }

    #endregion

    #region XlrTemplateBasicCursor

    internal class XlrTemplateBasicCursor : ElredorDataTableCursorBase
    {
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XlrTemplateBasic Current
        {
            get
            {
                return ((XlrTemplateBasic)((CurrencyManager.Current)));
            }
            set
            {
                // IList.IndexOf yields -1 for an object that is not in the list, and that value is
                // assigned to Position unchanged.
                CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
            }
        }

        public XlrTemplateBasic this[int index]
        {
            get
            {
                return ((XlrTemplateBasic)CurrencyManager.List[index]);
            }
        }

        void Add(XlrTemplateBasic xlrTemplateBasic)
        {
            // Appends through the CurrencyManager's bound list rather than a table's Rows.
            CurrencyManager.List.Add(xlrTemplateBasic);
        }

    }

    #endregion
}
