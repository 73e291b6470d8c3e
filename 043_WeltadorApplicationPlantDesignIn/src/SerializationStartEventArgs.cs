namespace Weltador.Application.PlantDesign.Instance.Serialization
{
	/// <summary>
	/// Range of a serialization run or sub-step, handed to SerializationStart listeners to set
	/// up their progress display.
	/// </summary>
	public class SerializationStartEventArgs
	{
		#region Private declarations
		private int min;
		private int max;
		#endregion

		public SerializationStartEventArgs(int min, int max)
		{
			this.min = min;
			this.max = max;
		}

		#region Get/Set properties
		public int Min
		{
			get { return min; }
		}

		public int Max
		{
			get { return max; }
		}
		#endregion
	}
}
