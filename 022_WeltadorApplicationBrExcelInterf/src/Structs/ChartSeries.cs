using System;
using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.ExcelInterface.Structs
{
	/// <summary>
	/// Holds the five arguments of a chart SERIES formula as text, so that a series can be parsed,
	/// compared and written back.
	/// </summary>
	public struct ChartSeries
	{
		public string Name;

		public string Labels;

		public string Values;

		public string Order;

		public XlChartType ChartType;

		public ChartSeries( string name, string labels, string values, string order, XlChartType chartType )
		{
			Name = name;
			Labels = labels;
			Values = values;
			Order = order;
			ChartType = chartType;
		}

		/// <summary>
		/// Parses a formula such as "=SERIES(A,B,C,1,4)": the text between the first '(' and the
		/// last ')' is split on commas, giving five arguments. A name, label or value part that
		/// itself holds a comma shifts the later arguments, and fewer than five arguments throws an
		/// index error.
		/// </summary>
		public ChartSeries( string formula )
		{
			int startPos = formula.IndexOf( '(' ) + 1;
			int endPos = formula.LastIndexOf( ')' );

			string[] args = formula.Substring( startPos, endPos - startPos ).Split( ',' );
			Name = args[ 0 ];
			Labels = args[ 1 ];
			Values = args[ 2 ];
			Order = args[ 3 ];
			// The fifth argument must be a member name or number of XlChartType, or Enum.Parse
			// throws.
			ChartType = ( XlChartType )Enum.Parse( typeof( XlChartType ), args[ 4 ] );
		}

		/// <summary>
		/// Writes "=SERIES(name,labels,values,order)" and wraps any part holding a comma in
		/// parentheses. The chart type is left out, so this text does not feed back into the
		/// parsing constructor.
		/// </summary>
		public override string ToString()
		{
			string name = Name.Contains( "," ) ? "(" + Name + ")" : Name;
			string labels = Labels.Contains( "," ) ? "(" + Labels + ")" : Labels;
			string values = Values.Contains( "," ) ? "(" + Values + ")" : Values;

			return "=SERIES(" + name +
			  "," + labels +
			  "," + values +
			  "," + Order + ")";
		}

		/// <summary>
		/// Compares only name, labels, values and order, so two series differing only in chart type
		/// count as equal. The cast throws when obj is not a ChartSeries. GetHashCode is not
		/// overridden, which matters when this struct is used as a dictionary key.
		/// </summary>
		public override bool Equals( object obj )
		{
			ChartSeries chartSeries = ( ChartSeries )obj;

			if (
			  Name == chartSeries.Name &&
			  Labels == chartSeries.Labels &&
			  Values == chartSeries.Values &&
			  Order == chartSeries.Order
			)
				return true;
			else
				return false;
		}
	}
}
