namespace Weltador.Elredor.Data
{
	/// <summary>
	/// Defines a search qulifier and stores column name
	/// </summary>
	public class ElredorReferenceQualifier
	{
		private string qulifierName;

		/// <summary>
		/// The name is stored as given; null is not rejected.
		/// </summary>
		public ElredorReferenceQualifier(string qulifierName)
		{
			this.qulifierName = qulifierName;
		}

		public string QulifierName
		{
		  get{ return qulifierName; }
		}
	}
}
