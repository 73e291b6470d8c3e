using System;
using System.IO;
using System.Resources;

namespace Weltador.Elredor.Data
{
	/// <summary>
	/// This is a class used to present NVL functionality in 
	/// Search and OrderBy clauses of a query, without having to
	/// know what the syntax of the SQL translation is
	/// </summary>
	public class ElredorNvlFunction
	{       
        /// <summary>
        /// Control characters mark an NVL expression on the wire so it cannot be confused with a
        /// plain column name.
        /// </summary>
        private const char NVL_START_CHAR = '\u0016';
        private const char NVL_SEPARATOR_CHAR = '\u0015';
        private const string NVL_MARSHALL_FUNCTION_ID = "__NVL=";

        private string status;
        private string columnMarshalName;

		private ElredorDataColumn column;
		private object replaceWith;

		public ElredorNvlFunction(ElredorDataColumn column, object replaceWith)
		{            
			this.column = column;
			this.replaceWith = replaceWith;			
		}

	    /// <summary>
	    /// This form writes a preformatted status text and marshal name instead of encoding a
	    /// replacement value.
	    /// </summary>
	    internal ElredorNvlFunction(string columnMarshalName, string status)
		{
            this.columnMarshalName = columnMarshalName;
            this.status = status;
		}

		internal void Write(BinaryWriter writer)
		{			
            writer.Write(NVL_START_CHAR);
            if (this.status != null)
            {
                writer.Write(this.status);
                writer.Write(NVL_SEPARATOR_CHAR);
                writer.Write(this.columnMarshalName);
            }
            else
            {
                // The replacement value is encoded with the column's own type before the separator
                // and the upper-cased column name.
                writer.Write(NVL_MARSHALL_FUNCTION_ID);
                ElredorAttribute.WriteValue(this.column.Type, writer,ref replaceWith,false);
                writer.Write(NVL_SEPARATOR_CHAR);
                writer.Write(ElredorDataColumn.ToUpperCaseName(this.column.Name));
            }
		}

    	internal ElredorDataColumn Column
		{
			get 
			{
				return this.column;
			}			
		}
	}
}
