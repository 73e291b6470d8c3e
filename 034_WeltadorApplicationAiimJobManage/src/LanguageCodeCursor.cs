/*
 * Gives typed access to LanguageCode rows through the cursor's CurrencyManager. It covers the
 * current row, a row by index and an append, and each is a cast on, or a call to, the manager's
 * list.
 */
using System;
using System.ComponentModel;

using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.AiimJobManagement
{
    /// <summary>
    /// Typed ElredorDataTableCursorBase of LanguageCode
    /// </summary>
    public class LanguageCodeCursor : ElredorDataTableCursorBase
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new LanguageCode Current
        {
            get
            {
                return (LanguageCode)CurrencyManager.Current;
            }
            set
            {
                // Moves to the index that IndexOf finds for value in the list. A value not in the
                // list gives -1.
                CurrencyManager.Position = CurrencyManager.List.IndexOf( value );
            }
        }

        public new LanguageCode this[int index] 
        {
          get
              {              
                  return (LanguageCode)CurrencyManager.List[index];
              }
        }


        void Add( LanguageCode languageCode)
        {
             // Appends straight to the manager's list without a type check beyond the parameter's
             // type.
             CurrencyManager.List.Add( languageCode );
        }
    }
}
