/*
 * Carries a single integer progress value, read-only after construction, for progress update
 * notifications.
 */
namespace Weltador.Application.PlantDesign.CommonControls
{
	public class ApplicationProgressEventArgs
	{
		private int currentValue;

		public ApplicationProgressEventArgs(int currentValue)
		{
			this.currentValue = currentValue;
		}

		public int CurrentValue
		{
			get { return currentValue; }
		}
	}
}
