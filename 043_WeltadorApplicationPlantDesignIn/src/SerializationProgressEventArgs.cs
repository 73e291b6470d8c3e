/*
 * Immutable event payload that pairs a progress count with the business object type being
 * processed; both are fixed by the constructor.
 */
using Weltador.Application.PlantDesign.Schema;

namespace Weltador.Application.PlantDesign.Instance.Serialization
{
	public class SerializationProgressEventArgs
	{
		#region Internal class variables

		private int currentValue = 0;
		private AIBusinessObjectType businessObjectType;
		#endregion

        public SerializationProgressEventArgs(int currentValue, AIBusinessObjectType businessObjectType)
		{			
			this.currentValue = currentValue;
			this.businessObjectType = businessObjectType;
		}

        #region Get/Set properties
        /// <summary>
        /// There is no setter, so handlers cannot change the reported progress.
        /// </summary>
        public int CurrentValue
		{
			get { return currentValue; }								
		}

		public AIBusinessObjectType BusinessObjectType
		{
			get { return businessObjectType; }				
		}

		#endregion		
	}
}
