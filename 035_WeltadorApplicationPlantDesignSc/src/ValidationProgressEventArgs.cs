/*
 * Carries a snapshot of validation progress: the current phase out of a phase count, and a current
 * value within a min-to-max range. Unlike ValidationMessageEventArgs, it does not derive from
 * EventArgs.
 */
namespace Weltador.Application.PlantDesign.Schema
{
    public class ValidationProgressEventArgs
    {
        int phase;
        int noOfphases;
        int min;
        int max;
        int currentValue;
        /// <summary>
        /// Values are stored unchecked, so nothing enforces min ≤ currentValue ≤ max. For example,
        /// min 0, max 200 and currentValue 50 put progress a quarter of the way through the range.
        /// </summary>
        public ValidationProgressEventArgs(int phase, int noOfphases, int min, int max, int currentValue)
        {
            this.phase = phase;
            this.noOfphases = noOfphases;
            this.min = min;
            this.max = max;
            this.currentValue = currentValue;
        }

        public int Phase
        {
            get
            {
                return phase;
            }
        }

        public int NumberOfPhases
        {
            get
            {
                return noOfphases;
            }
        }

        public int Min
        {
            get
            {
                return min;
            }
        }

        public int Max
        {
            get
            {
                return max;
            }
        }

        public int CurrentValue
        {
            get
            {
                return currentValue;
            }
        }
    }
}
