/*
 * Carries a progress range's minimum and maximum, fixed at construction, for notifications that
 * progress starts.
 */
namespace Weltador.Application.PlantDesign.CommonControls
{
	public class ApplicationProgressStartEventArgs
	{
		private int min;
		private int max;

		public ApplicationProgressStartEventArgs(int min, int max)
		{
			this.min = min;
			this.max = max;
		}

		public int Min
		{
			get { return min; }
		}
		public int Max
		{
			get { return max; }
		}
	}
}
