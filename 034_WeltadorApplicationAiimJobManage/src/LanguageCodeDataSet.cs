using System.ComponentModel;

using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.AiimJobManagement
{
    /// <summary>
    /// DataSet containing the method requested tables and any parent and child tables,
    /// with constraints and relations defined.
    /// </summary>
    public class LanguageCodeDataSet : ElredorTypedDataSetBase
    {
        private LanguageCodeTable table;

        public  LanguageCodeDataSet(  )
        {
            
            // The data set holds exactly this one table, which is created along with it.
            table = new LanguageCodeTable();
            Tables.Add( table );
        }

        /// <summary>
        /// Hidden from property grids, and the table is still reached through code.
        /// </summary>
        [Browsable(false)]
        public LanguageCodeTable LanguageCodeTable
        { 
            get
            {
                return table;
            }
        }
    }
}
