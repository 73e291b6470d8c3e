namespace Weltador.Application.PlantDesign.ExcelPlugin
{
    /// <summary>
    /// Pairs one worksheet with a counter that starts at 1 for each new instance.
    /// </summary>
    public class TypeData
    {
        /// <summary>
        /// The worksheet.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Worksheet worksheet;

        /// <summary>
        /// The counter.
        /// </summary>
        private int counter = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeData"/> class.
        /// </summary>
        /// <param name="worksheet">The worksheet.</param>
        public TypeData(Microsoft.Office.Interop.Excel.Worksheet worksheet)
        {
            // The worksheet is stored as given, with no null check, so a null reference surfaces
            // only when a caller uses Worksheet.
            this.worksheet = worksheet;
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the worksheet.
        /// </summary>
        public Microsoft.Office.Interop.Excel.Worksheet Worksheet
        {
            get
            {
                return this.worksheet;
            }

            set
            {
                this.worksheet = value;
            }
        }

        /// <summary>
        /// Gets or sets the counter.
        /// </summary>
        public int Counter
        {
            get
            {
                return this.counter;
            }

            // Any value is accepted, including zero or negatives, and nothing here resets or
            // advances the counter.
            set
            {
                this.counter = value;
            }
        }
        #endregion
    }
}
