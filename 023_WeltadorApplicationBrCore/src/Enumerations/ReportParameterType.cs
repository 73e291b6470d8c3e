namespace Weltador.Application.Br.Core.Enumerations
{
	/// <summary>
	/// Describes the type of parameter.
	/// </summary>
	public enum ReportParameterType
	{
		/// <summary>
		/// NotSpecified is -1, so it sorts before every real type.
		/// </summary>
		DimensionItem,
		FactItem,
		StringConstant,
		NumberConstant,
		DateConstant,
		SimpleFunction,
		ComplexFunction,
		NotSpecified = -1,
		Boolean = 7,
		DATERANGE = 8,
		PERIODSTARTCALENDARVALUE = 9
	}
}
