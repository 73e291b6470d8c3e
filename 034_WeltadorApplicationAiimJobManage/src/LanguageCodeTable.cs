/*
 * Holds LanguageCode rows in a table built on LanguageCode.Schema, with a typed Add and a typed
 * indexer over the base Rows collection.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.AiimJobManagement
{
    /// <summary>
    /// Typed ElredorDataTable of LanguageCode
    /// </summary>
    public class LanguageCodeTable : ElredorTypedDataTableBase
    {
        public LanguageCodeTable( ) : base( LanguageCode.Schema)
        {
            
        }

        public void Add( LanguageCode row)
        {
            Rows.Add(row);
        }
        public new LanguageCode this[int index] 
        {
          get
              { 
                // The cast expects the row at index to be a LanguageCode, which is what Add puts
                // in.
                return (LanguageCode)Rows[index];
              }
        }
    }
}
