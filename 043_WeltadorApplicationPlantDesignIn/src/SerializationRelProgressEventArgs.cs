/*
 * Immutable progress payload holding an integer count and a string, both set once by the
 * constructor.
 */
namespace Weltador.Application.PlantDesign.Instance.Serialization
{
	public class SerializationRelProgressEventArgs
	{
		#region Private declarations
		private int currentValue = 0;

		/// <summary>
		/// The only constructor overwrites this empty default, so a null argument is stored as
		/// null.
		/// </summary>
		private string additionalRel = "";
		#endregion

		public SerializationRelProgressEventArgs(int currentValue, string additionalRel)
		{			
			this.currentValue = currentValue;
			this.additionalRel = additionalRel;
		}

		#region Get/Set properties
		public int CurrentValue
		{
			get { return currentValue; }
		}

		public string AdditionalRel
		{
			get { return additionalRel; }		
		}
		#endregion		
	}
}
