/*
 * Defines the record that stores a template file, with a table, a data set and a cursor over it.
 * The record has a numeric FileId key, a binary content column, and text columns for file name,
 * version, template and report identifiers and a revision comment. The schema is built once, on
 * the first read of Schema. The typed properties read attributes by fixed index from
 * attributeOffset, in Add order. XlrTemplate.FillSchema embeds this schema as its XlrTemplateFile
 * aggregate and maps its own FileId onto the FileId key here. Renaming or retyping that key
 * therefore affects both schemas.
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
    #region XlrTemplateFile

    internal class XlrTemplateFile : ElredorLUEntityView
    {
        #region Constructor

        public XlrTemplateFile() : 
        base(Schema)
        {
        }

        #endregion



        #region Schema

        /// <summary>
        /// Stays null until the first read of Schema. After that it holds the collection shared by
        /// every XlrTemplateFile and every XlrTemplateFileTable.
        /// </summary>
        static ElredorDataColumnCollection schema = null;
        /// <summary>
        /// Count of base-schema columns present before FileId is added. For example, with 4 base
        /// columns, FileId is at index 4 and RevisionComment at 11.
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
            // The first argument is "XlrTemplate", the same value XlrTemplate passes for its own
            // schema, while the term path ends in XlrTemplateFile. schema is assigned before
            // columns are added, so a nested read of Schema returns this partial collection.
            ElredorDataColumnCollection columns = schema = new ElredorDataColumnCollection("XlrTemplate", "XlrTemplateFile", "XlrTemplateFile", ElredorLUEntityView.Schema);
            columns.ObjectType       = typeof(XlrTemplateFile);
            columns.TableType        = typeof(XlrTemplateFileTable);
            columns.AggregateAttributeType = typeof(AggregateAttribute);
            columns.ArrayAttributeType = typeof(ArrayAttribute);
            columns.FormatString     = "";
            columns.TermPath         = "XlrTemplate.XlrTemplateFile";
            // Captured before the first Add, so attributeOffset indexes FileId.
            attributeOffset = columns.Count;

            ElredorDataColumn column;
            column = columns.Add("FileId", ElredorAttributeType.Number, "XlrTemplate.AbstractXlrTemplateFile.FileId", 1);
            // FileId is the only primary key column. XlrTemplate maps its own FileId onto this
            // column by name, so the names must stay equal.
            columns.PrimaryKey.Add(column);
            
            // LargeBinary holds the file content. Its getter casts it to ElredorBinaryAttribute, so
            // the two must stay paired.
            column = columns.Add("TemplateFile", ElredorAttributeType.Binary, "XlrTemplate.XlrTemplateFile.TemplateFile", 2);
            
            column = columns.Add("FileName", ElredorAttributeType.Text, "XlrTemplate.XlrTemplateFile.FileName", 3);
            
            column = columns.Add("Version", ElredorAttributeType.Text, "XlrTemplate.XlrTemplateFile.Version", 4);
            
            // This record also carries a TemplateId text column. However, XlrTemplate links to
            // this schema through FileId, not through this column.
            column = columns.Add("TemplateId", ElredorAttributeType.Text, "XlrTemplate.XlrTemplateFile.TemplateId", 5);
            
            column = columns.Add("ReportDefinitionId", ElredorAttributeType.Text, "XlrTemplate.XlrTemplateFile.ReportDefinitionId", 6);
            
            column = columns.Add("ReportVersionId", ElredorAttributeType.Text, "XlrTemplate.XlrTemplateFile.ReportVersionId", 7);
            
            // Last column added; it is read at attributeOffset plus 7.
            column = columns.Add("RevisionComment", ElredorAttributeType.Text, "XlrTemplate.XlrTemplateFile.RevisionComment", 8);
        }

        #endregion

        #region Attribute Properties

        /// <summary>
        /// Each getter casts the attribute at attributeOffset plus its Add position. Reordering the
        /// Add calls moves every index.
        /// </summary>
        public ElredorNumberAttribute FileId
        {
            get
            {
                return ((ElredorNumberAttribute)(this[attributeOffset]));
            }
        }
        
        /// <summary>
        /// Reads the only binary column, at offset plus 1. It returns the attribute object, through
        /// which the stored content is reached.
        /// </summary>
        public ElredorBinaryAttribute TemplateFile
        {
            get
            {
                // The cast relies on LargeBinary columns producing an ElredorBinaryAttribute.
                return ((ElredorBinaryAttribute)(this[attributeOffset + 1]));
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
        
        public ElredorTextAttribute TemplateId
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 4]));
            }
        }
        
        public ElredorTextAttribute ReportDefinitionId
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 5]));
            }
        }
        
        public ElredorTextAttribute ReportVersionId
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 6]));
            }
        }
        
        public ElredorTextAttribute RevisionComment
        {
            get
            {
                return ((ElredorTextAttribute)(this[attributeOffset + 7]));
            }
        }
        #endregion


        #region Aggregates and Arrays

        /// <summary>
        /// XlrTemplate's XlrTemplateFile property returns this type. Aggregate casts the stored
        /// value to an XlrTemplateFile record, and the setter hands the new record to SetValue.
        /// </summary>
        internal class AggregateAttribute : ElredorAggregateAttribute
        {
            public AggregateAttribute(ElredorDataColumn column) :
            base(column)
            {

            }

            public XlrTemplateFile Aggregate
            {
                get
                {
                    return ((XlrTemplateFile)(GetValue()));
                }
                set
                {
                    SetValue(value);
                }
            }

        }
        /// <summary>
        /// Registered as ArrayAttributeType. Table returns the contained rows as an
        /// XlrTemplateFileTable and has no setter.
        /// </summary>
        internal class ArrayAttribute : ElredorArrayAttribute
        {
            public ArrayAttribute(ElredorDataColumn column) :
            base(column)
            {

            }
            public XlrTemplateFileTable Table
            {
                get
                {
                    return ((XlrTemplateFileTable)(GetValue()));
                }
            }

        }

        #endregion
    }

    #endregion

    #region XlrTemplateFileTable

    /// <summary>
    /// Built on XlrTemplateFile.Schema. Add and the indexer only cast over the inherited Rows.
    /// </summary>
    internal class XlrTemplateFileTable : ElredorTypedDataTableBase
    {
        public XlrTemplateFileTable() : 
        base(XlrTemplateFile.Schema)
        {
        }

        #region Collection Acess

        public void Add(XlrTemplateFile row)
        {
            Rows.Add(row);
        }

        public XlrTemplateFile this[int index]
        {
            get
            {
                return ((XlrTemplateFile)(this.Rows[index]));
            }
        }

        #endregion

    }

    #endregion

    #region XlrTemplateFileDataSet
    
    internal class XlrTemplateFileDataSet :  ElredorTypedDataSetBase
    {
        private XlrTemplateFileTable table;

        /// <summary>
        /// Creates one XlrTemplateFileTable and registers it in Tables. The property below returns
        /// that instance.
        /// </summary>
        public XlrTemplateFileDataSet()
        {
	        this.table = new XlrTemplateFileTable();
            Tables.Add(table);
        }
        
        [
        Browsable(false)
        ]
        public XlrTemplateFileTable XlrTemplateFileTable
        {
	        get
	        {
		        return table;
	        }
        }
        
    }

    #endregion

    #region XlrTemplateFileCursor

    internal class XlrTemplateFileCursor : ElredorDataTableCursorBase
    {
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XlrTemplateFile Current
        {
            get
            {
                return ((XlrTemplateFile)((CurrencyManager.Current)));
            }
            set
            {
                // IList.IndexOf gives -1 for an object that is not in the list, and that value is
                // assigned to Position as is.
                CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
            }
        }

        public XlrTemplateFile this[int index]
        {
            get
            {
                return ((XlrTemplateFile)CurrencyManager.List[index]);
            }
        }

        void Add(XlrTemplateFile xlrTemplateFile)
        {
            // Appends through the CurrencyManager's bound list rather than through a table's Rows.
            CurrencyManager.List.Add(xlrTemplateFile);
        }

    }

    #endregion
}
