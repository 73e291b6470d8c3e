namespace Weltador.Application.Br.Core.Enumerations
{
	/// <summary>
	/// The origin of the key value
	/// </summary>
	public enum KeyValueType
	{
		/// <summary>
		/// Where a key value came from.
		/// </summary>
		RowRepeater,
		ColRepeater,
		Criteria,

		/// <summary>
		/// Only we are sure the value comes from the report cell inside the report
		/// Eg. Unit type info in MD report
		/// </summary>
		Cell,
		User,
		Empty,
		SheetRepeater,

        /// <summary>
        /// KeyValue not across databases. Details keeps on the reports (like zoomins etc)
        /// </summary>
        DetailItem,
		Repeating,
		MODULE_PART,
		NoWriteBack,
		WritebackItem,
		Uom,
		SystemKey,
		MeasureMatter,
		LocalNameKey,
		TemplateKey,
		CellOut
	}
}
