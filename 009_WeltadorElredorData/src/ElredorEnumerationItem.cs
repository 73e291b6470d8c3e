using Weltador.Elredor.Data.Typed;

namespace Weltador.Elredor.Data
{
	/// <summary>
	/// Summary of ElredorEnumerationItem.
	/// </summary>
	public class ElredorEnumerationItem : ElredorTypedDataRowBase
	{
		private const string ID = "ID";
		private const string DESCRIPTION = "DESCRIPTION";
		/// <summary>
		/// The schema is built once per AppDomain and shared by every item and by
		/// ElredorEnumerationItemTable, so changes to it affect all enumeration tables.
		/// </summary>
		private static ElredorDataColumnCollection schema = CreateSchema();

		public ElredorEnumerationItem() : base(schema) {}					

		public static ElredorDataColumnCollection Schema
		{
			get { return schema; }
		}

		//----------------------------------------------------------
		// Static methods
		//----------------------------------------------------------          
		private static ElredorDataColumnCollection CreateSchema()
		{
			ElredorDataColumnCollection s = new ElredorDataColumnCollection("ENUMERATION");
			s.ObjectType = typeof(ElredorEnumerationItem);
			s.TableType  = typeof(ElredorEnumerationItemTable);
			// Both columns are text, so enum names and display values are stored as strings, not
			// as the enum's numeric values.
			s.Add(ID, ElredorAttributeType.Text); 
			s.Add(DESCRIPTION, ElredorAttributeType.Text); 
			return s;
		}

		//----------------------------------------------------------
		// Properties
		//----------------------------------------------------------	
		public ElredorTextAttribute Id
		{
			get { return (ElredorTextAttribute)this[ID]; }
		}

		public ElredorTextAttribute Description
		{
			get { return (ElredorTextAttribute)this[DESCRIPTION]; }
		}
	}
}
