using System;
using System.Collections.Generic;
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
		/// last ')' is split on commas that lie outside parentheses and quotes, giving five
		/// arguments; an argument wrapped in parentheses, such as "(A1,A3)", loses the wrapping that
		/// ToString adds back. Fewer than five arguments throws an index error.
		/// </summary>
		public ChartSeries( string formula )
		{
			int startPos = formula.IndexOf( '(' ) + 1;
			int endPos = formula.LastIndexOf( ')' );

			string[] args = SplitArguments( formula.Substring( startPos, endPos - startPos ) );
			Name = args[ 0 ];
			Labels = args[ 1 ];
			Values = args[ 2 ];
			Order = args[ 3 ];
			// The fifth argument must be a member name or number of XlChartType, or Enum.Parse
			// throws.
			ChartType = ( XlChartType )Enum.Parse( typeof( XlChartType ), args[ 4 ] );
		}

		private static string[] SplitArguments( string text )
		{
			List<string> parts = new List<string>();
			int depth = 0;
			char quote = '\0';
			int start = 0;
			for ( int i = 0; i < text.Length; i++ )
			{
				char c = text[ i ];
				if ( quote != '\0' )
				{
					if ( c == quote )
						quote = '\0';
				}
				else if ( c == '"' || c == '\'' )
					quote = c;
				else if ( c == '(' )
					depth++;
				else if ( c == ')' )
					depth--;
				else if ( c == ',' && depth == 0 )
				{
					parts.Add( Unwrap( text.Substring( start, i - start ) ) );
					start = i + 1;
				}
			}
			parts.Add( Unwrap( text.Substring( start ) ) );
			return parts.ToArray();
		}

		private static string Unwrap( string part )
		{
			if ( part.Length > 1 && part[ 0 ] == '(' && part[ part.Length - 1 ] == ')' )
				return part.Substring( 1, part.Length - 2 );
			return part;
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
