using System;

using Weltador.Elredor.Data.Typed;

namespace Weltador.Elredor.Data
{
	public class ElredorEnumerationItemTable : ElredorDataTable
   {
		private const string ID = "ID";
		private const string DESCRIPTION = "DESCRIPTION";

      /// <summary>
      /// Creates an empty table with the shared enumeration schema and no blank first row.
      /// </summary>
      public ElredorEnumerationItemTable() : base(ElredorEnumerationItem.Schema) 
      {        
      }

      /// <summary>
      /// Fills one row per enum name, in attribute order, after a leading empty row, so row index
      /// i+1 holds name i.
      /// </summary>
      public ElredorEnumerationItemTable(Type enumType) : base(ElredorEnumerationItem.Schema)
      {        
         // This code makes it possible to use Enumerations with constant 
         // initialization expressions better known as "Enumaration Constants"
         // It special case rows must be inserted. The methode handling it is called
         // ElredorTypedEnumeration.GetDisplayValues

        
			// Validate. All enums are validated although only some need to be, 
			// Don't overkill since the component is normally cached anyway
			//
			string[] names;
			string[] displayValues;

			// Any failure, whether a missing ElredorEnumNamesAttribute (index 0 throws) or a
			// display-value lookup error, is reported as an ArgumentException on enumType.
			try 
			{
				names =((ElredorEnumNamesAttribute)enumType.GetCustomAttributes(typeof(ElredorEnumNamesAttribute),false)[0]).Names; 				
				displayValues = ElredorTypedEnumeration.GetDisplayValues(enumType);      
			}
			catch ( Exception )
			{         
				throw new ArgumentException("Enumeration " + enumType.Name + " not correctly generated", "enumType");
			}
        
			// The first empty row 
			
			this.Rows.Add(NewRow());

			ElredorDataRow row; 

			// Names and display values are paired by index, so displayValues must be at least as
			// long as names or the loop throws.
			for (int i = 0; i < names.Length; i++)
			{
				row = NewRow();
				((ElredorTextAttribute)row[ID]).SetValue(names[i]);
				((ElredorTextAttribute)row[DESCRIPTION]).SetValue(displayValues[i]);

				this.Rows.Add(row);               
			}
		}

		public void Add(ElredorEnumerationItem row)
		{
			Rows.Add(row);
		}
		
		/// <summary>
		/// The cast assumes every row added is an ElredorEnumerationItem; rows added through Rows
		/// directly must also be of that type.
		/// </summary>
		public ElredorEnumerationItem this[int index]
		{
			get 
			{    		
				return (ElredorEnumerationItem)Rows[index];
			}
		}
	}
}
